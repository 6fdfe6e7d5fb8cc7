/*
 * Shared base view model for estimate and work-sheet documents: it loads a document with its VAT
 * and labour lists, keeps the customer-vehicle component in sync with the document, and adds rows
 * that come back from child controls. Init sets the counter semaforo to the number of pending
 * asynchronous loads; each completion decrements it through CheckInitCompleted, and the last one
 * dispatches InitCompleted on the UI thread. LoadDataFromInput runs when a child control returns
 * and picks one branch by the key it finds in InputArguments. The service-check flow runs token,
 * external page, close, articles, then operations, and ends in UCAutodata. Mail and SMS sending
 * first ask for confirmation when a previous mailing is recorded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.View;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Parti comuni di preventivo e foglio di lavoro: caricamento del documento, veicolo del cliente, SMS e mail, clonazione
    /// </summary>
    public abstract class UCPreventivoFoglioLavoroViewModel : UCAbstractDocumentoViewModel
    {
        #region Costanti
        /// <summary>
        /// Read in the last branch of LoadDataFromInput, which copies it into IdTestata before
        /// calling Init so that the document is loaded.
        /// </summary>
        public const string REF_ID_TESTATA = "idTestataDocumento";
        /// <summary>
        /// CloneData stores the transformed document under this key, and LoadDataFromInput of the
        /// new tab takes it back as the whole document.
        /// </summary>
        public const string REF_DOCUMENTO_CLONATO = "documentoClonato";
        /// <summary>
        /// Optional key that goes with a clone; its state value makes InitCompleted save the clone
        /// and then start the invoice or fiscal-receipt operation.
        /// </summary>
        public const string REF_PRINT_AFTER_CLONE = "printAfterClone";
        #endregion

        #region Events
        /// <summary>
        /// Blocca l'applicazione mentre è aperta una finestra esterna
        /// </summary>
        public event EventHandler LockApplication;

        /// <summary>
        /// Sblocca l'applicazione
        /// </summary>
        public event EventHandler UnlockApplication;
        #endregion

        #region Fields
        private IvaModel _ivaModel;
        private ManodoperaModel _manodoperaModel;
        private ArubaModel _smsModel;
        private AutoDataModel _autoDataModel;
        private VeicoloModel _veicoloModel;
        /// <summary>
        /// Kept from the token callback until the operations request, because TagliandoChiuso and
        /// the articles callback both reuse its Token.
        /// </summary>
        private AuthTagliando tagliando;
        /// <summary>
        /// Holds the articles until the operations arrive, so both can be passed together to
        /// UCAutodata.
        /// </summary>
        private Articolo[] articoliTagliando;
        private VeicoloClienteComponentEasyViewModel veicoloClienteViewModel;
        /// <summary>
        /// One-shot request: set only when a clone arrives with REF_PRINT_AFTER_CLONE, and cleared
        /// in InitCompleted before saving, so later InitCompleted calls do not repeat it.
        /// </summary>
        private StatoAbstractDocumento? printAfterClone;

        /// <summary>
        /// Filled by _arubaModel_OnEndExistPreviousMailingCompleted; while null, no confirmation is
        /// asked before sending.
        /// </summary>
        protected Mailing previousSMSMailing;
        protected Mailing previousMailing;
        #endregion

        #region Commands
        public DelegateCommand DdtCommand { get; set; }
        public DelegateCommand ReOpenPreventivoCommand { get; set; }
        public DelegateCommand ClosePreventivoCommand { get; set; }
        public DelegateCommand TagliandoCommand { get; set; }
        public DelegateCommand VividCommand { get; set; }
        public DelegateCommand CertifConfCommand { get; set; }
        public DelegateCommand OrdineRicambistaCommand { get; set; }
        public DelegateCommand CercaVeicoloClienteCommand { get; set; }
        public DelegateCommand RicambiCommand { get; set; }
        #endregion

        #region Constructor
        protected UCPreventivoFoglioLavoroViewModel()
        {
            loadCostoOrarioManodopera = true;
            DdtCommand = new DelegateCommand(DdtOperation, o => IsPreventivo && CanFatturaPrevOrdLavoro);
            // Reopen and close share the same guards except IsNuovoAperto, so at most one of the
            // two is enabled, and neither is enabled before the document is saved (IdTestata 0).
            ReOpenPreventivoCommand = new DelegateCommand(ReOpenPreventivoOperation, o => !IsBusy && IsPreventivo && PartiDiDocumentoInComune.IdTestata > 0 && !PartiDiDocumentoInComune.IsNuovoAperto);
            ClosePreventivoCommand = new DelegateCommand(ClosePreventivoOperation, o => !IsBusy && IsPreventivo && PartiDiDocumentoInComune.IdTestata > 0 && PartiDiDocumentoInComune.IsNuovoAperto);
            // Service check, Vivid and parts catalogue need a chosen vehicle because their
            // operations read cbdVeicoloClienteSel without checking it.
            TagliandoCommand = new DelegateCommand(o => TagliandoOperation(), o => CanAddNewDettaglioLibero && IsVeicoloScelto);
            VividCommand = new DelegateCommand(o => OpenUcVividOperation(), o => CanAddNewDettaglioLibero && IsVeicoloScelto);
            CertifConfCommand = new DelegateCommand(CertifConfOperation, o => !IsBusy && IsVeicoloScelto);
            // Ordering from the parts supplier is offered only when the document is a
            // DocumentoEmesso.
            OrdineRicambistaCommand = new DelegateCommand(o => OpenUcOrdineRicambistaOperation(), o => !IsBusy && PartiDiDocumentoInComune is DocumentoEmesso);
            // Requires the vehicle list because CercaVeicoloClienteOperation calls ToList on it.
            CercaVeicoloClienteCommand = new DelegateCommand(o => CercaVeicoloClienteOperation(), o => !IsBusy && VeicoloClienteViewModel != null && VeicoloClienteViewModel.cbdVeicoliClientiList != null);
            RicambiCommand = new DelegateCommand(o => OpenUcRicambiOperation(), o => CanAddNewDettaglioLibero && IsVeicoloScelto);
        }
        #endregion

        #region Abstract
        /// <summary>
        /// Chiede al model il documento (PartiDiDocumentoInComune.IdTestata): al termine chiamare CheckInitCompleted
        /// </summary>
        protected abstract void LoadDataFromModel();

        protected abstract void LoadPreviousMailing();

        protected abstract void QuestionSendSMS(object o);

        protected abstract Mailing GetMailingInfo();

        protected abstract void SendMailMessage();

        public abstract string getBodyMail();

        public abstract string getSubjectMail();
        #endregion

        #region Models
        /// <summary>
        /// Handlers are subscribed before the models are registered with AddBaseModel and before
        /// base.InitModels; DestroyModels undoes the same six subscriptions.
        /// </summary>
        public override void InitModels()
        {
            _ivaModel = new IvaModel();
            _ivaModel.OnGetElencoCompleted += _ivaModel_OnGetElencoCompleted;
            _manodoperaModel = new ManodoperaModel();
            _manodoperaModel.OnGetElencoCompleted += _manodoperaModel_OnGetElencoCompleted;
            _smsModel = new ArubaModel();
            _smsModel.OnEndSendSMSCompleted += _smsModel_OnEndSendSMSCompleted;
            _autoDataModel = new AutoDataModel();
            _autoDataModel.OnEndGetTokenTagliandoCompleted += _autoDataModel_OnEndGetTokenTagliandoCompleted;
            _autoDataModel.OnEndGetArticlesCompleted += _autoDataModel_OnEndGetArticlesCompleted;
            _autoDataModel.OnEndGetOperationsCompleted += _autoDataModel_OnEndGetOperationsCompleted;
            // No event is subscribed on this model: it is used only to save a newly coded version
            // in RicambiScelti.
            _veicoloModel = new VeicoloModel();

            AddBaseModel(_ivaModel);
            AddBaseModel(_manodoperaModel);
            AddBaseModel(_smsModel);
            AddBaseModel(_autoDataModel);
            AddBaseModel(_veicoloModel);
            base.InitModels();
        }

        public override void DestroyModels()
        {
            _ivaModel.OnGetElencoCompleted -= _ivaModel_OnGetElencoCompleted;
            _manodoperaModel.OnGetElencoCompleted -= _manodoperaModel_OnGetElencoCompleted;
            _smsModel.OnEndSendSMSCompleted -= _smsModel_OnEndSendSMSCompleted;
            _autoDataModel.OnEndGetTokenTagliandoCompleted -= _autoDataModel_OnEndGetTokenTagliandoCompleted;
            _autoDataModel.OnEndGetArticlesCompleted -= _autoDataModel_OnEndGetArticlesCompleted;
            _autoDataModel.OnEndGetOperationsCompleted -= _autoDataModel_OnEndGetOperationsCompleted;
            base.DestroyModels();
        }

        /// <summary>
        /// Stores the list and counts one finished load; it does not matter which of the Init
        /// requests finishes first.
        /// </summary>
        private void _ivaModel_OnGetElencoCompleted(object sender, IvaEventArgs pe)
        {
            ivaList = pe.Elenco;
            CheckInitCompleted();
        }

        private void _manodoperaModel_OnGetElencoCompleted(object sender, ManodoperaEventArgs pe)
        {
            manodopere = pe.Elenco;
            CheckInitCompleted();
        }

        /// <summary>
        /// The Mailing arrives as the sender; a Tipo equal to the SMS name fills previousSMSMailing
        /// and any other type fills previousMailing, while a sender that is not a Mailing is
        /// ignored.
        /// </summary>
        protected void _arubaModel_OnEndExistPreviousMailingCompleted(object sender, StringEventArgs se)
        {
            Mailing mailing = sender as Mailing;
            if (mailing == null) return;
            if (TipoMailing.SMS.ToString().Equals(mailing.Tipo))
                previousSMSMailing = mailing;
            else
                previousMailing = mailing;
        }

        protected void _documentiModel_DBUpdateDocumentoErrorEvent(object sender, EventArgs e)
        {
            StringEventArgs se = e as StringEventArgs;
            // The UI changes are marshalled through the Dispatcher, and the detail text is
            // appended only when the arguments are StringEventArgs.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                IsBusy = false;
                ShowMessage(LocRM.GetString("MsgTroubleUpdateDocumento") + (se != null ? Environment.NewLine + se.Message : string.Empty), MessageBoxButton.OK, MessageBoxImage.Error);
            }), DispatcherPriority.Send);
        }
        #endregion

        #region Init
        public override void Init()
        {
            IsBusy = true;
            timestampTimer = DateTime.Now;
            // A document is loaded only when one is set and already saved; a new document just
            // needs the two lists.
            bool loadDocumento = PartiDiDocumentoInComune != null && PartiDiDocumentoInComune.IdTestata > 0;
            // The counter is set before any request starts, so a callback that arrives at once
            // cannot bring it to zero early; for example an existing document gives 2 + 1 = 3, a
            // new one gives 2.
            semaforo = 2 + (loadDocumento ? 1 : 0);
            _ivaModel.GetElencoAsync("");
            _manodoperaModel.GetElencoAsync();
            if (loadDocumento) LoadDataFromModel();
        }

        protected override void CheckInitCompleted()
        {
            // Interlocked.Decrement lets concurrent callbacks each subtract once; only the call
            // that reaches exactly zero dispatches InitCompleted, and any later call takes the
            // counter below zero and does nothing.
            if (System.Threading.Interlocked.Decrement(ref semaforo) == 0)
                Dispatcher.BeginInvoke(new Action(InitCompleted), DispatcherPriority.Send);
        }

        /// <summary>
        /// Documento e liste caricati: aggiorna la view
        /// </summary>
        private void InitCompleted()
        {
            // IvaList must be set before LoadDettagli because each grid row is built with it.
            IvaList = ivaList;
            // A TipoFattura of 0 leaves the current numbering type unchanged.
            if (PartiDiDocumentoInComune.TipoFattura > 0) tipoNumFattura = PartiDiDocumentoInComune.TipoFattura;
            LoadDettagli();
            INotifySelectedObject = PartiDiDocumentoInComune;
            // Both paths end with notification of the selected object attached;
            // LoadVeicoloClienteComponent detaches it while the vehicle is loaded.
            if (PartiDiDocumentoInComune.Veicolo != null && VeicoloClienteViewModel != null)
                LoadVeicoloClienteComponent(PartiDiDocumentoInComune.Veicolo);
            else
                AttachNotifySelectedObject();

            // Only a document opened in the New state, such as a clone, starts out marked as
            // changed.
            IsChanged = State == ViewModelState.New;
            SetLabelNavBar();
            RefreshBindingAfterLoadDataFromImput();
            RefreshBinding("bd");
            IsBusy = false;
            // The tab header is refreshed only for a saved document.
            if (PartiDiDocumentoInComune.IdTestata > 0) RefreshHeaderTabItemUC();

            // The state is copied and the field cleared before SaveOperation; a Fattura state then
            // runs FatturaOperation, a RicevutaFiscale state runs RicevutaFiscaleOperation, and
            // any other state only saves.
            if (printAfterClone.HasValue)
            {
                StatoAbstractDocumento s = printAfterClone.Value;
                printAfterClone = null;
                SaveOperation();
                if (s == StatoAbstractDocumento.Fattura) FatturaOperation(null);
                else if (s == StatoAbstractDocumento.RicevutaFiscale) RicevutaFiscaleOperation(null);
            }
        }

        /// <summary>
        /// Exactly one branch runs, the first whose key is present, so the print result wins over
        /// any other key; only the clone branch and the fallback branch reload through Init, while
        /// the others change the loaded document in place.
        /// </summary>
        protected override void LoadDataFromInput()
        {
            if (InputArguments.ContainsKey(UCStampaViewModel.REF_RESULT_DOCUMENTO))
            {
                // When the print was cancelled the return is ignored.
                if (!InputArguments.ContainsKey(UCStampaViewModel.REF_CANCEL_PRINT)) StampaEseguita();
            }
            else if (InputArguments.ContainsKey(UCStampaViewModel.REF_DELETE_TYPE_DOCUMENTO))
            {
                RequestConfirmAnProcessAsyncDelete((TipoDocumentoEmesso)InputArguments[UCStampaViewModel.REF_DELETE_TYPE_DOCUMENTO]);
            }
            else if (InputArguments.ContainsKey(UCTabOperazLavViewModel.REF_OPERAZIONE_LAV_SELECTED))
            {
                // Each selected operation becomes a row with quantity 1, the customer's discount
                // and the default VAT class.
                foreach (OperazioniLav op in (List<OperazioniLav>)InputArguments[UCTabOperazLavViewModel.REF_OPERAZIONE_LAV_SELECTED])
                    AddNewDettaglio2List(new DettaglioDocumentoDataGrid { DescArt = op.OperDesc, PrezArt = op.OperPrez, QtaArt = 1, ScontoArt = GetScontoCliente(), TipoRiga = (byte)TipoRigaDocEnum.Operazione, IvaList = IvaList, ClsIvaArt = defaultIvaValue });
            }
            else if (InputArguments.ContainsKey(UCRicambiInMagazzinoViewModel.REF_ARTICOLI_SELECTED))
            {
                AggiungiArticoli((List<Articolo>)InputArguments[UCRicambiInMagazzinoViewModel.REF_ARTICOLI_SELECTED]);
            }
            else if (InputArguments.ContainsKey(UCRicambiViewModel.REF_ARTICOLI_SELECTED) || InputArguments.ContainsKey(UCRicambiViewModel.REF_VERSIONE_SELECTED))
            {
                RicambiScelti();
            }
            else if (InputArguments.ContainsKey(UCAutodataViewModel.REF_DETTAGLI_SELECTED))
            {
                BindGrid((List<DettaglioDocumentoDataGrid>)InputArguments[UCAutodataViewModel.REF_DETTAGLI_SELECTED]);
            }
            else if (InputArguments.ContainsKey(UCVividViewModel.REF_ARTICOLI_OPERAZIONI_SELECTED))
            {
                BindGrid((List<DettaglioDocumentoDataGrid>)InputArguments[UCVividViewModel.REF_ARTICOLI_OPERAZIONI_SELECTED]);
            }
            else if (InputArguments.ContainsKey(UCVeicoliElencoFilteredViewModel.REF_VEICOLO_CLIENTE))
            {
                VeicoloClienteViewModel.cbdVeicoloClienteSel = (VeicoloCliente)InputArguments[UCVeicoliElencoFilteredViewModel.REF_VEICOLO_CLIENTE];
            }
            else if (InputArguments.ContainsKey(UCCertificatoWizardViewModel.REF_ID_CERTIFICATO))
            {
                // The certificate id is written into the document and IsChanged is set, so the
                // view treats the document as modified.
                PartiDiDocumentoInComune.IdCertificato = (int)InputArguments[UCCertificatoWizardViewModel.REF_ID_CERTIFICATO];
                IsChanged = true;
            }
            else if (InputArguments.ContainsKey(UCSendMailViewModel.REF_MAIL_TO))
            {
                // Reloads the previous mailing after the mail dialog, so the next send can ask for
                // confirmation.
                LoadPreviousMailing();
            }
            else if (InputArguments.ContainsKey(REF_DOCUMENTO_CLONATO))
            {
                // The clone replaces the whole document before Init, which loads its details only
                // if it carries an IdTestata greater than 0.
                PartiDiDocumentoInComune = (AbstractDocumento)InputArguments[REF_DOCUMENTO_CLONATO];
                if (InputArguments.ContainsKey(REF_PRINT_AFTER_CLONE)) printAfterClone = (StatoAbstractDocumento)InputArguments[REF_PRINT_AFTER_CLONE];
                Init();
            }
            else
            {
                if (InputArguments.ContainsKey(REF_ID_TESTATA)) PartiDiDocumentoInComune.IdTestata = (int)InputArguments[REF_ID_TESTATA];
                Init();
            }
            // Every branch can change the vehicle, the rows or the state that the CanExecute
            // checks read.
            RefreshDelegateCommand();
        }

        /// <summary>
        /// Ritorno dalla stampa del documento: applica data e numero scelti, righe e voci della nota di credito, il pagato della
        /// ricevuta non pagata, aggiorna lo stato e stampa
        /// </summary>
        private void StampaEseguita()
        {
            // Reads the state chosen in the print dialog, then writes the returned values into the
            // document before printing.
            StatoAbstractDocumento s = (StatoAbstractDocumento)InputArguments[UCStampaViewModel.REF_RESULT_DOCUMENTO];
            DocumentoEmesso documento = PartiDiDocumentoInComune as DocumentoEmesso;
            UCFoglioLavoroViewModel foglioLavoro = this as UCFoglioLavoroViewModel;
            // Nothing is applied or printed unless the document is a DocumentoEmesso and this is
            // the work-sheet view model.
            if (documento == null || foglioLavoro == null) return;

            if (InputArguments.ContainsKey(UCStampaViewModel.REF_DATA_DOCUMENT))
            {
                TipoDocumentoEmesso t;
                // The state is matched to the document type through its integer value: a state
                // whose value is n parses to the type whose value is n, and Default is used only
                // if parsing fails.
                if (!Enum.TryParse((int)s + "", out t)) t = TipoDocumentoEmesso.Default;
                // A number freed by a deleted document, when one is returned, is used in place of
                // the document's own code for that type.
                string codice = InputArguments.ContainsKey(UCStampaViewModel.REF_NUMERAZIONE_DELETED_USED)
                    ? (string)InputArguments[UCStampaViewModel.REF_NUMERAZIONE_DELETED_USED]
                    : documento.GetCodiceFromTipoDoc(t);
                documento.SetCodiceDataForTipoDoc(t, codice, (DateTime)InputArguments[UCStampaViewModel.REF_DATA_DOCUMENT]);
            }
            // The value is cast to a nullable decimal, so a key present with null clears the
            // rounding.
            if (InputArguments.ContainsKey(UCStampaViewModel.REF_ARROTONDAMENTO))
                documento.Arrotondamento = (decimal?)InputArguments[UCStampaViewModel.REF_ARROTONDAMENTO];
            // With the selected-details key present, the three include flags must also be present,
            // because they are read and unboxed without checks.
            if (s == StatoAbstractDocumento.NotaCredito && InputArguments.ContainsKey(UCStampaViewModel.REF_NC_DETTAGLI_SELEZIONATI))
                documento.AggiungiNotaDiCredito((List<DettaglioDocumento>)InputArguments[UCStampaViewModel.REF_NC_DETTAGLI_SELEZIONATI],
                    (bool)InputArguments[UCStampaViewModel.REF_INCLUDI_MO_IN_NC], (bool)InputArguments[UCStampaViewModel.REF_INCLUDI_MC_IN_NC],
                    (bool)InputArguments[UCStampaViewModel.REF_INCLUDI_ARROTON_IN_NC]);
            if (InputArguments.ContainsKey(UCStampaViewModel.REF_CORR_RIC_NP))
                documento.DocImpCorrispPag = (decimal)InputArguments[UCStampaViewModel.REF_CORR_RIC_NP];

            // The state change is made only on request, and LoadDettagli then rebuilds the grid
            // from the updated document.
            if (InputArguments.ContainsKey(UCStampaViewModel.REF_IS2UPGRADE))
            {
                AnagraficaFattura intestatario = InputArguments.ContainsKey(UCStampaViewModel.REF_INTESTATARIO) ? InputArguments[UCStampaViewModel.REF_INTESTATARIO] as AnagraficaFattura : null;
                string iban = InputArguments.ContainsKey(UCStampaViewModel.REF_IBAN_INTESTATARIO) ? InputArguments[UCStampaViewModel.REF_IBAN_INTESTATARIO] as string : null;
                foglioLavoro.UpdateDocumentoEmessoToStato(s, intestatario, iban);
                LoadDettagli();
            }
            // Printing starts whether or not the state was changed.
            CallReportPrint(s);
        }
        #endregion

        #region Documento
        /// <summary>
        /// Carica nella griglia i dettagli del documento
        /// </summary>
        protected void LoadDettagli()
        {
            // A null detail list gives an empty grid; rows are shown in OrdinamentoDettaglio
            // order.
            var dettagli = (PartiDiDocumentoInComune.Dettagli ?? new List<DettaglioDocumento>())
                .OrderBy(d => d.OrdinamentoDettaglio)
                .Select(d => new DettaglioDocumentoDataGrid(d, IvaList))
                .ToList();
            // The selection is cleared before the collection is replaced, so no row of the old
            // grid stays selected.
            bdDettaglioSelezionato = null;
            bdDettagli = new ObservableCollection<DettaglioDocumentoDataGrid>(dettagli);
            RecalculateTotals();
        }

        /// <summary>
        /// Completa le parti del documento in comune con i dati a video
        /// </summary>
        protected void CompleteAbstractDocumento()
        {
            // The vehicle and km are copied only when a vehicle is selected, otherwise the
            // document keeps the ones it has.
            if (VeicoloClienteViewModel != null && VeicoloClienteViewModel.cbdVeicoloClienteSel != null)
            {
                PartiDiDocumentoInComune.Veicolo = VeicoloClienteViewModel.cbdVeicoloClienteSel;
                PartiDiDocumentoInComune.Km = VeicoloClienteViewModel.cbdKm;
            }
            if (bdDettagli != null)
            {
                // Rows are renumbered from 1 in grid order, so reordered rows C, A, B get 1, 2, 3
                // and LoadDettagli shows them in that order after a reload.
                int i = 1;
                foreach (DettaglioDocumentoDataGrid d in bdDettagli) d.OrdinamentoDettaglio = i++;
                // The grid rows themselves become the document's details.
                PartiDiDocumentoInComune.Dettagli = bdDettagli.Cast<DettaglioDocumento>().ToList();
            }
            // The numbering type is written back on every call, including calls made when only the
            // vehicle changed.
            PartiDiDocumentoInComune.TipoFattura = tipoNumFattura;
        }

        /// <summary>
        /// The setter unhooks and removes the old component, then hooks, adds and initialises the
        /// new one; assigning null, as Close does, only detaches.
        /// </summary>
        public VeicoloClienteComponentEasyViewModel VeicoloClienteViewModel
        {
            get { return veicoloClienteViewModel; }
            set
            {
                if (veicoloClienteViewModel != null)
                {
                    veicoloClienteViewModel.PropertyChanged -= veicoloClienteViewModel_PropertyChanged;
                    RemoveComponent(veicoloClienteViewModel);
                }
                veicoloClienteViewModel = value;
                if (veicoloClienteViewModel != null)
                {
                    veicoloClienteViewModel.PropertyChanged += veicoloClienteViewModel_PropertyChanged;
                    AddComponent(veicoloClienteViewModel);
                    veicoloClienteViewModel.Init();
                }
                OnPropertyChanged("VeicoloClienteViewModel");
            }
        }

        private void veicoloClienteViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change of the selected vehicle or its km updates the document.
            if (e.PropertyName == "cbdVeicoloClienteSel" || e.PropertyName == "cbdKm")
            {
                CompleteAbstractDocumento();
                // IsChanged is not set while busy, so loading the vehicle during InitCompleted,
                // before IsBusy is cleared, does not mark the document as modified.
                if (!IsBusy) IsChanged = true;
                OnPropertyChanged("bdManValore");
                RefreshDelegateCommand();
            }
        }

        /// <summary>
        /// Espone nel componente il veicolo del cliente del documento e riprende a notificarne le modifiche
        /// </summary>
        protected void LoadVeicoloClienteComponent(VeicoloCliente veicoloCliente)
        {
            DettachNotifySelectedObject();
            // The document's own Km is shown together with the vehicle.
            VeicoloClienteViewModel.LoadVeicoloCliente(veicoloCliente, PartiDiDocumentoInComune.Km);
            AttachNotifySelectedObject();
        }

        protected override bool CanFattura
        {
            get { return CanFatturaPrevOrdLavoro; }
        }

        protected override bool CanRicevutaFiscale
        {
            get { return CanRicevutaFiscalePrevOrdLav; }
        }

        /// <summary>
        /// Empty hook bound to ReOpenPreventivoCommand; only a derived view model that overrides it
        /// gives the command an effect.
        /// </summary>
        public virtual void ReOpenPreventivoOperation(object param)
        {
        }

        public virtual void ClosePreventivoOperation(object param)
        {
        }

        protected virtual void DdtOperation(object param)
        {
        }

        /// <summary>
        /// Copia del documento nel tipo di destinazione, da aprire in un'altra tab
        /// </summary>
        protected Dictionary<string, object> CloneData(UCPFLState destinationType)
        {
            // The caller can add REF_PRINT_AFTER_CLONE to the returned dictionary before passing
            // it to OpenInNewTab.
            return new Dictionary<string, object> { { REF_DOCUMENTO_CLONATO, TransformTo(destinationType) } };
        }

        protected void OpenInNewTab(Dictionary<string, object> inArguments)
        {
            // The new tab always opens UCPreventivoFoglioLavoro in the New state with
            // UCPFLState.FoglioDiLavoro.
            OpenIUserControlByClassNameWithParamInAnotherTab(new IUserControlParamEventArgs(typeof(UCPreventivoFoglioLavoro).FullName, inArguments, ViewModelState.None, ViewModelState.New, UCPFLState.FoglioDiLavoro));
        }

        /// <summary>
        /// Re-evaluates each command added here, after the base commands.
        /// </summary>
        protected override void RefreshViewModelCommandsConditioned()
        {
            base.RefreshViewModelCommandsConditioned();
            RaiseCanExecuteForCommand(DdtCommand);
            RaiseCanExecuteForCommand(ReOpenPreventivoCommand);
            RaiseCanExecuteForCommand(ClosePreventivoCommand);
            RaiseCanExecuteForCommand(TagliandoCommand);
            RaiseCanExecuteForCommand(VividCommand);
            RaiseCanExecuteForCommand(CertifConfCommand);
            RaiseCanExecuteForCommand(RicambiCommand);
            RaiseCanExecuteForCommand(OrdineRicambistaCommand);
            RaiseCanExecuteForCommand(CercaVeicoloClienteCommand);
        }
        #endregion

        #region Tagliando, Vivid, ordine al ricambista e scelta del veicolo
        private bool IsVeicoloScelto
        {
            get { return VeicoloClienteViewModel != null && VeicoloClienteViewModel.cbdVeicoloClienteSel != null; }
        }

        /// <summary>
        /// Chiede ad AutoData la pagina del tagliando del veicolo scelto con i suoi km
        /// </summary>
        private void TagliandoOperation()
        {
            // IsBusy stays set until the token callback; the km are passed as text.
            IsBusy = true;
            _autoDataModel.GetTokenTagliando(VeicoloClienteViewModel.cbdVeicoloClienteSel, VeicoloClienteViewModel.cbdKm.ToString());
        }

        /// <summary>
        /// Pagina del tagliando pronta: la apre nel browser e blocca l'applicazione finché non si chiude il tagliando
        /// </summary>
        private void _autoDataModel_OnEndGetTokenTagliandoCompleted(object sender, EventArgs e)
        {
            // A missing result or an empty token only clears the busy state, with no page opened.
            tagliando = sender as AuthTagliando;
            Dispatcher.BeginInvoke(new Action(() =>
            {
                IsBusy = false;
                if (tagliando == null || string.IsNullOrEmpty(tagliando.Token)) return;
                // The close handler is subscribed and the application locked before the page is
                // opened; if starting the process fails, both are undone so the application does
                // not stay locked.
                InternetExplorerManager.Instance.OnCloseAll += TagliandoChiuso;
                if (LockApplication != null) LockApplication(this, new TagliandiEventArgs(null));
                try
                {
                    Process.Start(tagliando.Url);
                }
                catch (Exception ex)
                {
                    Session.Instance.GoLog.Trace(this, ex);
                    InternetExplorerManager.Instance.OnCloseAll -= TagliandoChiuso;
                    if (UnlockApplication != null) UnlockApplication(this, EventArgs.Empty);
                }
            }), DispatcherPriority.Send);
        }

        /// <summary>
        /// Tagliando chiuso dallo sblocco dell'applicazione: chiede gli articoli e le operazioni del tagliando
        /// </summary>
        private void TagliandoChiuso(object sender, EventArgs e)
        {
            // Unsubscribes first, so the handler runs once for each opened page.
            InternetExplorerManager.Instance.OnCloseAll -= TagliandoChiuso;
            if (UnlockApplication != null) UnlockApplication(this, EventArgs.Empty);
            IsBusy = true;
            // The chain then continues with the articles and then the operations, keeping IsBusy
            // set until the last step.
            _autoDataModel.GetArticles(tagliando.Token);
        }

        private void _autoDataModel_OnEndGetArticlesCompleted(object sender, EventArgs e)
        {
            // The operations are requested only after the articles arrive, so the two requests
            // never overlap.
            articoliTagliando = (Articolo[])sender;
            _autoDataModel.GetOperations(tagliando.Token);
        }

        /// <summary>
        /// Articoli e operazioni del tagliando: si scelgono in UCAutodata le righe del documento
        /// </summary>
        private void _autoDataModel_OnEndGetOperationsCompleted(object sender, EventArgs e)
        {
            // Articles come first and operations after them in the array passed to UCAutodata,
            // together with the version of the vehicle and the truck profile.
            Articolo[] operazioni = (Articolo[])sender;
            Dispatcher.BeginInvoke(new Action(() =>
            {
                IsBusy = false;
                InstanceIUserControlByClassNameWithParam(typeof(UCAutodata).FullName, new Dictionary<string, object>
                {
                    { UCAutodataViewModel.REF_DATA, articoliTagliando.Concat(operazioni).ToArray() },
                    { UCAutodataViewModel.REF_VERSIONE, VeicoloClienteViewModel.cbdVeicoloClienteSel.Veicolo.Versione },
                    { UCAutodataViewModel.REF_ISTRUCK, IsTruckProfile }
                }, ViewModelState.Wait, ViewModelState.New);
            }), DispatcherPriority.Send);
        }

        /// <summary>
        /// Catalogo ricambi per la versione, la targa e il catalogo del veicolo scelto: una versione non codificata si codifica
        /// (UCCodificaVeicoli) e torna come versioneSelezionata, gli articoli scelti tornano come artSelezionati
        /// </summary>
        private void OpenUcRicambiOperation()
        {
            // A selection without a vehicle passes null for version and plate.
            Veicolo veicolo = VeicoloClienteViewModel.cbdVeicoloClienteSel.Veicolo;
            InstanceIUserControlByClassNameWithParam(typeof(UCRicambi).FullName, new Dictionary<string, object>
            {
                { UCRicambiViewModel.REF_VERSIONE_SELECTED, veicolo != null ? veicolo.Versione : null },
                { UCRicambiViewModel.REF_TARGA, veicolo != null ? veicolo.Targa : null },
                { UCRicambiViewModel.REF_PROFILE_SELECTED, CatalogSelected }
            }, ViewModelState.Wait, ViewModelState.Filtered);
        }

        /// <summary>
        /// Ritorno dal catalogo ricambi: la versione codificata diventa quella del veicolo, gli articoli righe del documento
        /// </summary>
        private void RicambiScelti()
        {
            Veicolo veicolo = IsVeicoloScelto ? VeicoloClienteViewModel.cbdVeicoloClienteSel.Veicolo : null;
            var versione = InputArguments.ContainsKey(UCRicambiViewModel.REF_VERSIONE_SELECTED) ? InputArguments[UCRicambiViewModel.REF_VERSIONE_SELECTED] as Versione : null;
            // The returned version is saved on the vehicle only when the vehicle is already stored
            // (Id greater than 0); a vehicle with Id 0 is not updated.
            if (veicolo != null && veicolo.Id > 0 && versione != null)
            {
                veicolo.Versione = versione;
                _veicoloModel.UpdateRecord(veicolo);
            }
            if (InputArguments.ContainsKey(UCRicambiViewModel.REF_ARTICOLI_SELECTED))
                AggiungiArticoli((List<Articolo>)InputArguments[UCRicambiViewModel.REF_ARTICOLI_SELECTED]);
        }

        /// <summary>
        /// Gli articoli scelti (in magazzino o dal catalogo) come righe del documento
        /// </summary>
        private void AggiungiArticoli(List<Articolo> articoli)
        {
            // Each article becomes a row with quantity 1, its price converted to decimal with two
            // decimals, the customer's discount and the default VAT class.
            foreach (Articolo art in articoli)
                AddNewDettaglio2List(new DettaglioDocumentoDataGrid { DescArt = art.Descrizione, ArticoloAssociato = art, PrezArt = Utils.Double2DecimalConverter(art.Prezzo, 2), QtaArt = 1, ScontoArt = GetScontoCliente(), TipoRiga = (byte)TipoRigaDocEnum.Articolo, IvaList = IvaList, ClsIvaArt = defaultIvaValue });
        }

        /// <summary>
        /// Manutenzione Vivid della versione del veicolo scelto: articoli e operazioni tornano come righe del documento
        /// </summary>
        private void OpenUcVividOperation()
        {
            InstanceIUserControlByClassNameWithParam(typeof(UCVivid).FullName, new Dictionary<string, object>
                { { UCVividViewModel.REF_VERSIONE_SELECTED, VeicoloClienteViewModel.cbdVeicoloClienteSel.Veicolo.Versione } }, ViewModelState.Wait, ViewModelState.Filtered);
        }

        /// <summary>
        /// Ordine al ricambista degli articoli del foglio di lavoro
        /// </summary>
        private void OpenUcOrdineRicambistaOperation()
        {
            // Copies the rows and vehicle from the screen first, so the order sees the current
            // document.
            CompleteAbstractDocumento();
            InstanceIUserControlByClassNameWithParam(typeof(UCOrdineRicambista).FullName, new Dictionary<string, object>
                { { UCOrdineRicambistaViewModel.REF_DOC_ORDINE, PartiDiDocumentoInComune } }, ViewModelState.Wait, ViewModelState.New);
        }

        /// <summary>
        /// Scelta del veicolo del cliente dall'elenco dei veicoli, filtrabile per ragione sociale e targa
        /// </summary>
        private void CercaVeicoloClienteOperation()
        {
            // A copy of the vehicle list is passed; the chosen vehicle comes back through
            // LoadDataFromInput.
            InstanceIUserControlByClassNameWithParam(typeof(UCVeicoliElencoFiltered).FullName, new Dictionary<string, object>
                { { UCVeicoliElencoFilteredViewModel.REF_LIST_FILTEED, VeicoloClienteViewModel.cbdVeicoliClientiList.ToList() } }, ViewModelState.Wait, ViewModelState.Filtered);
        }
        #endregion

        #region SMS e Mail
        protected override void SendSMSOperation()
        {
            // The SMS flow, including any confirmation, is left to the derived view model.
            QuestionSendSMS(null);
        }

        protected override void SendMailOperation(object o)
        {
            // With no previous mailing the message goes out at once; otherwise the send time
            // replaces $1 in the question and sending waits for Yes.
            if (previousMailing == null)
            {
                SendMailMessage();
                return;
            }
            DialogService.Show(LocRM.GetString("sendEmails"), LocRM.GetString("MsgQuestionPreviousMailing").Replace("$1", previousMailing.DataInvio.ToString("dd/MM/yyyy HH:mm")), MessageBoxButton.YesNo, MessageBoxImage.Question,
                result => { if (result == MessageBoxResult.Yes) SendMailMessage(); });
        }

        /// <summary>
        /// SMS già inviato per il documento: chiede se inviarlo di nuovo
        /// </summary>
        protected void QuestionOnPreviousSMSMailing(string bodySMS)
        {
            // Reads previousSMSMailing.DataInvio, so it must be called only when a previous SMS is
            // recorded.
            DialogService.Show(LocRM.GetString("lblSendSMS"), LocRM.GetString("MsgQuestionPreviousMailing").Replace("$1", previousSMSMailing.DataInvio.ToString("dd/MM/yyyy HH:mm")), MessageBoxButton.YesNo, MessageBoxImage.Question,
                result => { if (result == MessageBoxResult.Yes) SendSMSMessage(bodySMS); });
        }

        protected void SendSMSMessage(string bodySMS)
        {
            IsBusy = true;
            Mailing mailingInfo = GetMailingInfo();
            // Marked as SMS so that, once reloaded, the mailing is stored in previousSMSMailing.
            mailingInfo.Tipo = TipoMailing.SMS.ToString();
            // Credentials, alias and quality come from the current user, and the recipient is the
            // number stored on the document's vehicle.
            _smsModel.SendSMS(Session.Instance.CurrentUser.ArubaLogin, Session.Instance.CurrentUser.ArubaPassword, PartiDiDocumentoInComune.Veicolo.Cellulare,
                bodySMS, Session.Instance.CurrentUser.ArubaAlias, Session.Instance.CurrentUser.ArubaQualitaSMS, mailingInfo);
        }

        private void _smsModel_OnEndSendSMSCompleted(object sender, StringEventArgs se)
        {
            // Only a boxed true counts as sent; any other sender is a failure and its message goes
            // into the error text.
            bool inviato = sender is bool && (bool)sender;
            Dispatcher.BeginInvoke(new Action(() =>
            {
                IsBusy = false;
                ShowMessage(LocRM.GetString("lblSendSMS"), inviato ? LocRM.GetString("SendMultipleSMSOk") : string.Format(LocRM.GetString("SendMultipleSMSKo"), se.Message),
                    MessageBoxButton.OK, inviato ? MessageBoxImage.Information : MessageBoxImage.Error);
                // After a successful send the previous mailing is reloaded, so the next SMS asks
                // for confirmation.
                if (inviato) LoadPreviousMailing();
            }), DispatcherPriority.Send);
        }
        #endregion

        public override void Close()
        {
            // Clearing the component first unhooks its handler and removes it before the base
            // close.
            VeicoloClienteViewModel = null;
            base.Close();
        }
    }
}
