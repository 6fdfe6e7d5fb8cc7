/*
 * Edits a single transport document that is either a DDT or a return slip (BollaReso), along with
 * its recipient, carrier, payment method, transport type and detail rows. Init counts the
 * asynchronous loads it starts in semaforo. Each model completion handler is marshalled onto the
 * Dispatcher and ends in CheckInitCompleted, which runs LoadAfterInit once the counter reaches
 * zero. Picks made in child controls (party lookup, payment tab, warehouse loads, print and delete
 * dialogs) come back through LoadDataFromInput, keyed by dictionary entries. Most bd properties
 * read and write straight through to the held DocumentoTrasporto, and SaveOperation copies the
 * remaining selections into it via CompleteDocumentoTrasporto before inserting or updating.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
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
    /// Holds one DocumentoTrasporto at a time. The DDT and BollaReso modes are kept as opposite
    /// flags by the bdIsDDT and bdIsBollaReso setters, and most command availability is recomputed
    /// through RefreshDelegateCommand whenever a selection changes.
    /// </summary>
    public class UCDocumentoTrasportoViewModel : UCAbstractDocumentoViewModel
    {
        /// <summary>
        /// Parameterless delegate used to queue LoadAfterInit on the Dispatcher once every counted
        /// load has completed.
        /// </summary>
        public delegate void HandlerDelegate();

        /// <summary>
        /// InputArguments key whose int value is the document id; LoadDataFromInput stores it in
        /// IdTestata and reruns Init so the document is fetched.
        /// </summary>
        public const string REF_ID_TESTATA = "idTestataDocumento";
        /// <summary>
        /// Module code handed back by GetModuleCode.
        /// </summary>
        public const string MODULE_CODE = "mnuDocTrasporto";
        /// <summary>
        /// Compared with the Name of the Button passed as a command parameter, so that a party
        /// picked later fills the recipient rather than the carrier.
        /// </summary>
        private const string NAME_BUTTON_DESTINATARIO = "BtnDestinatario";
        /// <summary>
        /// Button name that routes a party picked later into the carrier fields instead of the
        /// recipient.
        /// </summary>
        private const string NAME_BUTTON_VETTORE = "BtnVettore";

        /// <summary>
        /// Set by Init for New and Filtered states; when true it contributes one pending load to
        /// semaforo.
        /// </summary>
        protected bool loadPagamenti;
        /// <summary>
        /// Set together with loadPagamenti; when true, loadTipiTrasportoDictionary runs and
        /// accounts for one unit of semaforo.
        /// </summary>
        protected bool loadTipoTrasporto;

        private DocumentiModel _documentiModel;
        private UnitaMisModel _unitaMisModel;
        private PagamentiModel _pagamentiModel;
        private AnagraficaModel _anagraficaModel;

        /// <summary>
        /// Built once by loadTipiTrasportoDictionary, with keys 1, 2 and 3 matching the order of
        /// tipoTrasportoName.
        /// </summary>
        private List<Coppia> tipoTrasportoList;
        private Coppia tipoTrasportoSel;
        /// <summary>
        /// Name of the button that started the last party lookup, read by LoadDataFromInput when
        /// the chosen Anagrafica returns to decide which side it fills.
        /// </summary>
        private string nameButtonSel;
        /// <summary>
        /// isDdt and isBollaReso are kept opposite by the bd setters, but CompleteLoad sets each
        /// one separately from the stored TipoDDT.
        /// </summary>
        private bool isDdt;
        private bool isBollaReso;
        private Anagrafica destinatarioSel;
        private string destinatarioDescrSel;
        private Anagrafica vettoreSel;
        private string vettoreDescrSel;
        private List<ModalitaPagamento> pagamentiList;
        private ModalitaPagamento modalitaPagamentoSel;
        private Anagrafica nuovoDestinatario;
        private Anagrafica nuovoVettore;
        /// <summary>
        /// Set when rows are added or removed by hand. CanSave accepts it in place of IsChanged,
        /// and SaveOperation resets it after a save.
        /// </summary>
        private bool isDettagliChanged;
        /// <summary>
        /// Becomes true once a row that is not free text (a warehouse load) is present. It blocks
        /// switching to DDT, blocks a new party search in BollaReso mode, disables CanDDT, and is
        /// cleared again when deletions leave no such row.
        /// </summary>
        private bool isDettagliMagazzino;
        /// <summary>
        /// Captured from the loaded document's StatoEnumDdt at the end of LoadAfterInit.
        /// </summary>
        private StatoAbstractDocumento statoInizialeDocumento;
        /// <summary>
        /// Remembered when the user confirms the numbering delete, so that the asynchronous
        /// completion knows which number and date to clear.
        /// </summary>
        private TipoDocumentoEmesso requestDeleteTypeDocPending;

        /// <summary>
        /// Resource keys that are localised through LocRM when the list is built; position i
        /// becomes Coppia key i + 1.
        /// </summary>
        private readonly string[] tipoTrasportoName = new string[] { "Mittente (Officina)", "Destinatario", "Vettore" };
        /// <summary>
        /// Starts as an empty document so the bd getters can dereference it before anything is
        /// loaded.
        /// </summary>
        private DocumentoTrasporto documentoTrasporto = new DocumentoTrasporto();

        /// <summary>
        /// The setter replaces null with a fresh empty document, keeping the getters free of null
        /// checks. It does not move the PropertyChanged subscription, so SaveOperation detaches
        /// before the swap and attaches after it.
        /// </summary>
        protected override DocumentoTrasporto DocumentoDiTrasporto
        {
            get { return documentoTrasporto; }
            set
            {
                documentoTrasporto = value != null ? value : new DocumentoTrasporto();
                OnPropertyChanged("DocumentoDiTrasporto");
            }
        }

        #region Public Command Properties
        public DelegateCommand BollaResoCommand { get; set; }
        public DelegateCommand PreviewBollaResoCommand { get; set; }
        public DelegateCommand DDTCommand { get; set; }
        public DelegateCommand PreviewDDTCommand { get; set; }

        public DelegateCommand SelectionFornitoreChangedCommand { get; set; }
        public ActiveCommand SearchFornitoreChangedCommand { get; set; }
        public DelegateCommand EnterKeyCommand { get; set; }

        public DelegateCommand AddNewDettaglioLiberoCommand { get; set; }
        public DelegateCommand DeleteDettaglioCommand { get; set; }
        public DelegateCommand DeleteAllDettagliCommand { get; set; }
        public DelegateCommand OpenUcMovimentiMagazzinoCommand { get; set; }
        public DelegateCommand OpenUCTab_PagamentiCommand { get; set; }
        #endregion

        #region Overrides of UCBase

        /// <summary>
        /// Stores the localised caption in LabelHeaderTabItem as well as returning it.
        /// </summary>
        public override string GetLabel()
        {
            LabelHeaderTabItem = LocRM.GetString("lblTagDocTrasporto");
            return LabelHeaderTabItem;
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("lblTagDocTrasporto");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Creates each command with its CanExecute predicate, then sets the default dates and DDT
        /// mode through the bd setters, so they are written into the initial empty document. At
        /// this point isDettagliMagazzino is still false, so the guard in bdIsDDT cannot block the
        /// default.
        /// </summary>
        public UCDocumentoTrasportoViewModel()
        {
            PreviewBollaResoCommand = new DelegateCommand(PreviewBollaResoOperation, o => CanPreviewBollaReso);
            BollaResoCommand = new DelegateCommand(BollaResoOperation, o => CanBollaReso);
            PreviewDDTCommand = new DelegateCommand(PreviewDDTOperation, o => CanPreviewDDT);
            DDTCommand = new DelegateCommand(DDTOperation, o => CanDDT);
            // Has no CanExecute predicate; SearchFornitoreChangedOperation guards itself against
            // the BollaReso-with-warehouse-rows case.
            SearchFornitoreChangedCommand = new ActiveCommand(SearchFornitoreChangedOperation);

            // The payment tab only requires that no load is in progress.
            OpenUCTab_PagamentiCommand = new DelegateCommand(OpenUCTabPagamentiOperation, o => !IsBusy);

            AddNewDettaglioLiberoCommand = new DelegateCommand(o => AddNewDettLiberoOperation(), o => CanAddNewDettaglioLibero);
            DeleteDettaglioCommand = new DelegateCommand(o => DeleteDettaglioOperation(), o => CanDeleteDettaglio);
            DeleteAllDettagliCommand = new DelegateCommand(o => DeleteAllDettagliOperation(), o => CanDeleteAllDettagli);
            OpenUcMovimentiMagazzinoCommand = new DelegateCommand(o => OpenUcMovimentiMagazzinoOperation(), o => CanAddDettaglioMagazzino);

            // The base OK button saves through SaveOperation and is gated by the CanSave rules
            // defined later.
            OkCommand = new DelegateCommand(o => SaveOperation(), o => CanSave);

            bdDataRitiro = DateTime.Today;
            bdDataInsertDocTrasporto = DateTime.Today;
            bdIsDDT = true;

            // Called here so that the model completion events are wired before any Init can start
            // a request.
            InitModels();
        }
        #endregion

        #region Init UC

        /// <summary>
        /// Subscribes to the completion event of each model it creates, and registers the payment,
        /// party and document models with AddBaseModel before handing over to the base.
        /// </summary>
        public override void InitModels()
        {
            _unitaMisModel = new UnitaMisModel();
            _unitaMisModel.OnGetElencoCompleted += _unitaMisModel_OnGetUnitaMisureCompleted;

            _pagamentiModel = new PagamentiModel();
            _pagamentiModel.OnGetElencoCompleted += _pagamentiModel_OnGetElencoCompleted;

            _anagraficaModel = new AnagraficaModel();
            _anagraficaModel.OnGetListAnagAttiveCompleted += _anagraficaModel_OnGetElencoAnagraficheCompleted;

            _documentiModel = new DocumentiModel();
            _documentiModel.OnGetDocumentoTrasportoCompleted += _documentiModel_OnGetDocumentoTrasportoCompleted;
            _documentiModel.OnDeleteNumeroDataInDocumentoTrasportoCompleted += _documentiModel_OnDeleteNumeroDataInDocumentoTrasportoCompleted;

            AddBaseModel(_pagamentiModel);
            AddBaseModel(_anagraficaModel);
            AddBaseModel(_documentiModel);
            base.InitModels();
        }

        /// <summary>
        /// The value of semaforo must be computed before loadTipiTrasportoDictionary is called,
        /// because that method decrements it synchronously. Example: New state with IdTestata 0
        /// gives 1+1+0 = 2; building the list brings it to 1, and the payment callback brings it to
        /// 0, which runs LoadAfterInit. Selected state with IdTestata 7 gives 0+0+1 = 1, so only
        /// the document fetch is awaited.
        /// </summary>
        public override void Init()
        {
            IsBusy = true;
            // Only a brand-new document starts out marked as changed.
            IsChanged = (State == ViewModelState.New);
            loadTipoTrasporto = loadPagamenti = (State == ViewModelState.New || State == ViewModelState.Filtered);
            semaforo = (loadPagamenti ? 1 : 0) + (loadTipoTrasporto ? 1 : 0) + (DocumentoDiTrasporto.IdTestata > 0 ? 1 : 0);
            if (loadTipoTrasporto) loadTipiTrasportoDictionary();
            if (loadPagamenti) _pagamentiModel.GetElencoAsync(null);
            // With an id, the stored document is fetched and PopulateDocumentoTrasporto replaces
            // the current one. Without an id, nothing is fetched and the pickup date defaults to
            // now.
            if (DocumentoDiTrasporto != null && DocumentoDiTrasporto.IdTestata > 0)
            {
                _documentiModel.GetDocumentoTrasportoAsync(DocumentoDiTrasporto.IdTestata);
            }
            else
                DocumentoDiTrasporto.DataRitiro = DateTime.Now;

        }

        /// <summary>
        /// Adds the print, preview, warehouse and row-edit commands, whose CanExecute depends on
        /// document content, to the base refresh.
        /// </summary>
        protected override void RefreshViewModelCommandsConditioned()
        {
            base.RefreshViewModelCommandsConditioned();
            RaiseCanExecuteForCommand(PreviewBollaResoCommand);
            RaiseCanExecuteForCommand(BollaResoCommand);
            RaiseCanExecuteForCommand(PreviewDDTCommand);
            RaiseCanExecuteForCommand(DDTCommand);
            RaiseCanExecuteForCommand(OpenUcMovimentiMagazzinoCommand);
            RaiseCanExecuteForCommand(AddNewDettaglioLiberoCommand);
            RaiseCanExecuteForCommand(DeleteDettaglioCommand);
            RaiseCanExecuteForCommand(DeleteAllDettagliCommand);
        }

        /// <summary>
        /// Adds the lookup, enter-key and payment-tab commands to the base unconditioned refresh.
        /// </summary>
        protected override void RefreshViewModelCommandsUnConditioned()
        {
            base.RefreshViewModelCommandsUnConditioned();
            RaiseCanExecuteForCommand(SelectionFornitoreChangedCommand);
            RaiseCanExecuteForCommand(EnterKeyCommand);
            RaiseCanExecuteForCommand(OpenUCTab_PagamentiCommand);
        }

        /// <summary>
        /// Unhooks the completion handlers wired in InitModels before the base tears the models
        /// down.
        /// </summary>
        public override void DestroyModels()
        {
            _anagraficaModel.OnGetListAnagAttiveCompleted -= _anagraficaModel_OnGetElencoAnagraficheCompleted; ;
            _pagamentiModel.OnGetElencoCompleted -= _pagamentiModel_OnGetElencoCompleted;
            _documentiModel.OnGetDocumentoTrasportoCompleted -= _documentiModel_OnGetDocumentoTrasportoCompleted;
            base.DestroyModels();
        }

        /// <summary>
        /// Handles returning results, and takes only the first matching key in this order: picked
        /// party, payment choice, warehouse loads, print status, delete result, and finally a
        /// document id. After the chosen branch, editability, the bd bindings and the commands are
        /// always refreshed.
        /// </summary>
        protected override void LoadDataFromInput()
        {
            // A picked party goes to the recipient or the carrier depending on which button
            // started the lookup.
            if (InputArguments.Keys.Contains("Id_Anagrafica_sel_in_list"))
            {
                var anagrafica = (Anagrafica)InputArguments["Id_Anagrafica_sel_in_list"];
                if (nameButtonSel == NAME_BUTTON_DESTINATARIO)
                {
                    bdDestinatarioSelected = anagrafica;
                    bdDestinatarioDescrSelected = (anagrafica != null) ? anagrafica.RagioneSociale : string.Empty;
                    // The recipient's postal address (with '|' turned into line breaks, so "A|B"
                    // becomes two lines) fills the delivery place only when it has content after
                    // the '|' are removed, and only when the place is empty or is already flagged
                    // as the recipient's own address. A manually typed place is kept.
                    if (anagrafica != null && !string.IsNullOrWhiteSpace(anagrafica.IndirizzoPostale.Replace("|", string.Empty))
                        && (string.IsNullOrEmpty(bdLuogoDocTrasporto) || this.bdIndirizzoDestinatario))
                    {
                        bdIndirizzoDestinatario = true;
                        bdLuogoDocTrasporto = anagrafica.IndirizzoPostale.Replace("|", Environment.NewLine); ;
                    }
                    else if (anagrafica != null && string.IsNullOrEmpty(anagrafica.Indirizzo) && string.IsNullOrWhiteSpace(anagrafica.IndirizzoPostale.Replace("|", string.Empty))){
                        bdLuogoDocTrasporto = string.Empty;
                    }
                    // Notifies only when the new recipient does have an address.
                    if (ExistIndirizzoDestinatario && anagrafica != null) OnPropertyChanged("ExistIndirizzoDestinatario");
                }
                else if (nameButtonSel == NAME_BUTTON_VETTORE)
                {
                    // A carrier stores just the Anagrafica and its RagioneSociale; SetDati writes
                    // it into the document at save time.
                    bdVettoreSelected = anagrafica;
                    bdVettoreDescrSelected = (anagrafica != null) ? anagrafica.RagioneSociale : string.Empty;
                }
            }
            else if (InputArguments.ContainsKey("ModalitaSelected"))
            {
                // The payment tab returns both the full list and the chosen entry, and both
                // replace the current values.
                List<ModalitaPagamento> elencoModalita =
                    (InputArguments["ListaModalita"] as ObservableCollection<ModalitaPagamento>).ToList<ModalitaPagamento>();
                var modalitaSel = (InputArguments["ModalitaSelected"] as ModalitaPagamento);
                bdPagamentiList = elencoModalita;
                this.bdPagamentiSel = modalitaSel;
            }
            else if (InputArguments.ContainsKey("REF_LISTA_CARICHI_FORNITORE"))
            {
                // Warehouse loads picked for the supplier. Loads whose article code is already in
                // the grid are dropped first (with a message), and the rest become Ricambio rows.
                var listaCarichiFornitore = (List<OperazioneMagazzinoWithDettaglio>)InputArguments["REF_LISTA_CARICHI_FORNITORE"];
                if (listaCarichiFornitore != null && listaCarichiFornitore.Count > 0)
                {
                    if (bdDettagli != null && bdDettagli.Count > 0)
                        CheckDettagliSelezionati(ref listaCarichiFornitore);
                    // Each row's quantity is what is still returnable: for example, loaded 10 and
                    // already returned 3 gives QtaArtDdt 7. The description appends the reference
                    // document number (falling back to the movement number) and its date in
                    // dd/MM/yyyy format.
                    var dettRes = listaCarichiFornitore.Select(dett => new DettaglioDocumentoDataGrid
                    {
                        IdCaricoMagazzino = dett.Id,
                        DescArt = dett.DescrizioneArticolo + "(N° Doc.: " + (!String.IsNullOrEmpty(dett.NumeroDocRiferimento) ? dett.NumeroDocRiferimento : dett.NumeroMovimento) + " - Data Doc.: " + dett.DataDocRiferimento.ToString("dd/MM/yyyy") + ")",
                        CodiceArticolo = dett.CodiceReffnrArticolo,
                        CodiceProduttore = dett.CodiceProduttoreArticolo,
                        QtaArtDdt = (dett.QtaCarico - dett.QtaResa),
                        PrezArtDdt = dett.Prezzo,
                        UnitaMisuraArtic = dett.UMisura,
                        QtaCarico = dett.QtaCarico,
                        QtaResa = dett.QtaResa,
                        TipoRiga = (byte)RigaDettaglio.Ricambio
                    }).ToArray();

                    BindGrid(dettRes, DocumentoDiTrasporto);
                    OnPropertyChanged("bdDettagli");
                    OnPropertyChanged("bdTotaleDdt");
                    OnPropertyChanged("IsDelAllDett");
                    OnPropertyChanged("bdDettaglioSelezionato");
                    OnPropertyChanged("StatoDdt");
                    // Marks the document as changed and records that warehouse rows are present,
                    // which from now on blocks switching to DDT mode.
                    IsChanged = isDettagliMagazzino = true;

                }
            }
            else if (InputArguments.ContainsKey("statoDocumentoResult"))
            {
                // A print dialog cancelled by the user returns this extra key, and then nothing is
                // updated or printed.
                if (!InputArguments.ContainsKey("cancelPrintOperation"))
                {
                    StatoAbstractDocumento s = (StatoAbstractDocumento)InputArguments["statoDocumentoResult"];
                    if (this.DocumentoDiTrasporto != null && this.DocumentoDiTrasporto != null)
                    {
                        // When a document date comes back, the number code is derived from
                        // TipoDDT. The byte is turned into a string for Enum.TryParse, and DDT is
                        // the fallback if parsing fails. A previously freed number, when returned,
                        // replaces the derived code.
                        if (InputArguments.ContainsKey("REF_DATA_DOCUMENT"))
                        {
                            DateTime VdataCheck = (DateTime)InputArguments["REF_DATA_DOCUMENT"];
                            TipoDocumentoTrasporto enumVal;
                            bool b = false;
                            DocumentoDiTrasporto.DDTData = VdataCheck;
                            if (!Enum.TryParse("" + DocumentoDiTrasporto.TipoDDT, out enumVal)) enumVal = TipoDocumentoTrasporto.DDT;
                            var vCodDoc = DocumentoDiTrasporto.GetCodiceFromTipoDoc(enumVal);
                            if (InputArguments.ContainsKey("REF_NUMERAZIONE_DELETED_USED"))
                            {
                                vCodDoc = (string)InputArguments["REF_NUMERAZIONE_DELETED_USED"];
                            }
                            DocumentoDiTrasporto.SetCodiceDataForTipoDoc(enumVal, vCodDoc, VdataCheck);
                        }
                       
                        // A status upgrade, when requested, happens before printing so the report
                        // sees the new state.
                        if (InputArguments.ContainsKey("is2Upgrade"))
                        {
                            UpdateDocumentoTrasportoToStato(s, destinatarioSel);
                        }
                        CallReportPrint(s, this.DocumentoDiTrasporto);

                        // The number and date fields are notified only once a number has been
                        // assigned.
                        if (DocumentoDiTrasporto.DDTNum != null)
                        {
                            OnPropertyChanged("bdNumDocTrasporto");
                            OnPropertyChanged("bdDataDocTrasporto");
                            OnPropertyChanged("bdDataDocTrasportoString");
                        }
                    }
                }
            }
            else if (InputArguments.ContainsKey("deleteDocumentoResult"))
            {
                // A delete request from the print flow is routed to the numbering-delete
                // confirmation.
                var t =(TipoDocumentoEmesso)InputArguments["deleteDocumentoResult"];
                RequestConfirmAnProcessAsyncDelete(t);
            }
            else
            {
                // The fallback branch treats the input as a request to open a stored document by
                // id.
                if (InputArguments.ContainsKey(REF_ID_TESTATA))
                {
                    this.DocumentoDiTrasporto.IdTestata = (int)InputArguments[REF_ID_TESTATA];
                    Init();
                    OnPropertyChanged("isDocumentoNew");
                }
            }
            OnPropertyChanged("IsEditableDdt");
            RefreshBinding("bd");
            RefreshDelegateCommand();
        }

        /// <summary>
        /// Collects the codes of incoming loads whose CodiceReffnrArticolo already matches a grid
        /// row. For each collected code, it removes the first incoming load with that code, then
        /// shows one message listing the codes. Example: codes A and B collected give the message
        /// "A, B" after the trailing ", " is cut off.
        /// </summary>
        private void CheckDettagliSelezionati(ref List<OperazioneMagazzinoWithDettaglio> listaCarichiMagazzinoForFornitoreSel)
        {
            List<string> elemDelete = null;
            foreach (var item in listaCarichiMagazzinoForFornitoreSel)
            {
                var foundListaCarico = bdDettagli.Where( d => d.CodiceArticolo == item.CodiceReffnrArticolo).FirstOrDefault();
                if (foundListaCarico != null)
                {
                    if (elemDelete == null) elemDelete = new List<string>();
                    elemDelete.Add(item.CodiceReffnrArticolo);
                }
            }
            if (elemDelete != null && elemDelete.Count > 0){
                var message = string.Empty;
                foreach (var str in elemDelete){
                    message += str + ", ";
                    listaCarichiMagazzinoForFornitoreSel.Remove(listaCarichiMagazzinoForFornitoreSel.Where(d=>d.CodiceReffnrArticolo.Equals(str)).FirstOrDefault());
                }
                message = message.Substring(0, message.Length - 2);
                Dialogs.ShowMessage(LocRM.GetString("Informazione"), LocRM.GetString("MsgCheckInsertArticoloForDdt").Replace("$1", message),
                                        MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        
            }
        }

        /// <summary>
        /// Replaces the document with the one returned by the model for the new status, passing the
        /// current recipient selection. A status above Aperto switches the view to Selected, so
        /// that later saves update the record rather than insert it.
        /// </summary>
        public void UpdateDocumentoTrasportoToStato(StatoAbstractDocumento s, Anagrafica destinatario)
        {
            this.DocumentoDiTrasporto = _documentiModel.UpgradeStatus2DocumentoTrasporto(this.DocumentoDiTrasporto, s, destinatarioSel);
            if (DocumentoDiTrasporto.Stato > (byte)StatoAbstractDocumento.Aperto)
            {
                State = ViewModelState.Selected;
            }
            RefreshBinding("bd");
            RefreshDelegateCommand();
        }

        /// <summary>
        /// After the user confirms, the document kind is remembered and the number and date to
        /// release are taken from DDTNum and DDTData. Other kinds send an empty code and today's
        /// date, and the kind's name is passed as a string. The outcome arrives through
        /// _documentiModel_OnDeleteNumeroDataInDocumentoTrasportoCompleted.
        /// </summary>
        protected override void RequestConfirmAnProcessAsyncDelete(TipoDocumentoEmesso t)
        {
            try
            {
                DialogService.Show(LocRM.GetString("Elimina"), LocRM.GetString("EliminaDDT"), MessageBoxButton.YesNo,
                MessageBoxImage.Question, result =>
                {
                    try
                    {
                        if (result.Equals(MessageBoxResult.Yes))
                        {
                            var codiceToDelete = string.Empty;
                            var dataToDelete = DateTime.Today;
                            requestDeleteTypeDocPending = t;
                            string tipoDocEmesso = "" + t;
                            switch (t)
                            {
                                case TipoDocumentoEmesso.DocumentoDiTrasporto:
                                case TipoDocumentoEmesso.DocumentoTrasporto:
                                    codiceToDelete = DocumentoDiTrasporto.DDTNum;
                                    dataToDelete = DocumentoDiTrasporto.DDTData;
                                    break;
                            }
                            _documentiModel.DeleteNumeroDataInDocumentoTrasporto(codiceToDelete, tipoDocEmesso, dataToDelete);
                        }
                       

                    }
                    catch (Exception ex)
                    {
                        Session.Instance.GoLog.Trace(this, ex);
                    }
                });
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        /// <summary>
        /// The model reports an int result; it is forwarded to DeleteNumeroDataInDocTrasp on the UI
        /// thread at Send priority.
        /// </summary>
        public void _documentiModel_OnDeleteNumeroDataInDocumentoTrasportoCompleted(int message)
        {
            Dispatcher.BeginInvoke(new UserControlAbstractViewModel.GenericEventHandler(DeleteNumeroDataInDocTrasp),
                                       DispatcherPriority.Send,
                                       new object[] { message });
        }
        /// <summary>
        /// A negative result is an error code, which is mapped to a resource key and shown with '|'
        /// turned into line breaks. Otherwise the number and date are cleared for the DDT kinds. If
        /// no number remains, the document is set back to Aperto and the control closes with an
        /// empty result dictionary.
        /// </summary>
        private void DeleteNumeroDataInDocTrasp(object obj){

            var resp = (int)obj;
            if (resp < 0)
                ShowMessage(LocRM.GetString(Utils.GetErrorMessage(resp)).Replace("|",Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Error);
            else {
                var t = this.requestDeleteTypeDocPending;
                switch(t){
                    case TipoDocumentoEmesso.DocumentoDiTrasporto:
                    case TipoDocumentoEmesso.DocumentoTrasporto:
                        DocumentoDiTrasporto.DDTNum = null;
                        DocumentoDiTrasporto.DDTData = DateTime.MinValue;
                        break;
                }
                if (DocumentoDiTrasporto.DDTNum == null){
                    DocumentoDiTrasporto.StatoDdt = Convert.ToByte(StatoAbstractDocumento.Aperto);
                    CloseUserControl(new Dictionary<string, object>());
                }
            }
        }
        #endregion

        #region Callback Model
        /// <summary>
        /// Forwards the unit-of-measure list to the UI thread; PopulateUnitaMisuraElenco keeps the
        /// previous list when the result is null.
        /// </summary>
        private void _unitaMisModel_OnGetUnitaMisureCompleted(object sender, UnitaMisuraEventArgs pe)
        {
            Dispatcher.BeginInvoke(new UserControlAbstractViewModel.GenericEventHandler(PopulateUnitaMisuraElenco),
                                    DispatcherPriority.Send,
                                    new object[] { pe });
        }
        /// <summary>
        /// Also counts as a completed init step through CheckInitCompleted.
        /// </summary>
        private void PopulateUnitaMisuraElenco(object obj)
        {
            var args = obj as UnitaMisuraEventArgs;
            if (args != null && args.Elenco != null)
            {
                UMisuraList = args.Elenco;
            }
            CheckInitCompleted();
        }

        /// <summary>
        /// Party results are marshalled to the UI thread before they touch bound properties.
        /// </summary>
        private void _anagraficaModel_OnGetElencoAnagraficheCompleted(object sender, AnagraficheEventArgs pe)
        {
            Dispatcher.BeginInvoke(new GenericEventHandler(PopulateAnagraficheElenco),
                                   DispatcherPriority.Send,
                                   new object[] { pe });
        }
        /// <summary>
        /// A single active party is taken straight as the recipient, whichever button started the
        /// search. Several parties open the lookup control so the user can choose, and the choice
        /// returns through LoadDataFromInput. An empty result only clears IsBusy. Every path also
        /// calls CheckInitCompleted.
        /// </summary>
        private void PopulateAnagraficheElenco(object obj)
        {

            var callSource = obj != null ? obj.GetType().Name : string.Empty;
            var args = obj as AnagraficheEventArgs;

            if (args.Elenco != null && args.Elenco.Any()){
                if (args.Elenco.Count() == 1){
                    // The description comes from AnagraficaPrincipale when one is set; otherwise
                    // the previous description is kept.
                    this.bdDestinatarioSelected = args.Elenco[0];
                    if(destinatarioSel.AnagraficaPrincipale != null)
                        this.bdDestinatarioDescrSelected = destinatarioSel.AnagraficaPrincipale.RagioneSociale;
                    IsBusy = false;
                }
                else {
                    IsBusy = false;
                    // Queued rather than called directly, so the lookup control opens after this
                    // handler has returned.
                    Dispatcher.BeginInvoke(new GenericEventHandler(OpenUCTabFornitoriOperation), DispatcherPriority.Send, new[] { (object)null});
                }
            }
            else
            {
                IsBusy = false;
            }
            CheckInitCompleted();
        }

        private void _pagamentiModel_OnGetElencoCompleted(object sender, ModalitaPagamentoEventArgs pe)
        {
            Dispatcher.BeginInvoke(new UserControlAbstractViewModel.GenericEventHandler(PopulatePagamentoElenco),
                                    DispatcherPriority.Send,
                                   new object[] { pe });
        }
        /// <summary>
        /// Replaces the payment list wholesale and counts one completed init step.
        /// </summary>
        private void PopulatePagamentoElenco(object obj)
        {
            var args = obj as ModalitaPagamentoEventArgs;
            pagamentiList = args.Elenco;
            OnPropertyChanged("bdPagamentiList");
            CheckInitCompleted();
        }


        private void _documentiModel_OnGetDocumentoTrasportoCompleted(object sender, DocumentoTrasportoEventArgs pe)
        {
            Dispatcher.BeginInvoke(new GenericEventHandler(PopulateDocumentoTrasporto),
                                   DispatcherPriority.Send,
                                   new object[] { pe });
        }

        /// <summary>
        /// A missing result yields an empty document through the DocumentoDiTrasporto setter, and
        /// the step is still counted so init can finish.
        /// </summary>
        private void PopulateDocumentoTrasporto(object obj)
        {
            var args = obj as DocumentoTrasportoEventArgs;
            this.DocumentoDiTrasporto = args != null ? args.Data : new DocumentoTrasporto();
            CheckInitCompleted();
        }
        /// <summary>
        /// Interlocked.Decrement makes the count update atomic. Only the call that brings the
        /// counter to exactly zero schedules LoadAfterInit; any further calls take it below zero
        /// and do not trigger it again.
        /// </summary>
        protected override void CheckInitCompleted()
        {
            if (Interlocked.Decrement(ref semaforo) == 0)
            {
                Dispatcher.BeginInvoke(new HandlerDelegate(LoadAfterInit), DispatcherPriority.Send);
            }
        }
        /// <summary>
        /// A stored document is completed by the queued CompleteLoad. A new one just clears
        /// IsChanged, because the constructor and Init defaults are not user edits.
        /// </summary>
        private void LoadAfterInit()
        {
            if (DocumentoDiTrasporto != null && DocumentoDiTrasporto.IdTestata > 0)
                CompleteLoadDatiFromDB();
            else
            {
                IsChanged = false;
                AttachNotifySelectedObject();
            }
            if (this.State != ViewModelState.New && this.DocumentoDiTrasporto != null)
                RefreshHeaderTabItemUC();

            statoInizialeDocumento = DocumentoDiTrasporto.StatoEnumDdt;

            IsBusy = false;
            // From here on, any PropertyChanged raised by the document marks the view as changed.
            // CompleteLoad runs afterwards and ends by clearing IsChanged, which undoes what its
            // own field writes may have set.
            AttachPropertyChanged();
            OnPropertyChanged("IsEditableDdt");
            OnPropertyChanged("IsDocumentoOpen");
            OnPropertyChanged("IsDocumentoNew");
        }

        /// <summary>
        /// Queued at Send priority, so CompleteLoad runs after LoadAfterInit has returned and
        /// finished its own notifications.
        /// </summary>
        protected void CompleteLoadDatiFromDB()
        {
            Dispatcher.BeginInvoke(new GenericEventHandler(CompleteLoad), System.Windows.Threading.DispatcherPriority.Send, new object[] { null });
        }

        /// <summary>
        /// Rebuilds the grid, then copies the stored fields into the view-model selections. The
        /// mode flags are assigned directly, bypassing the guards in bdIsDDT and bdIsBollaReso. The
        /// payment is matched by IdRec in the loaded list, and the transport type by comparing the
        /// Coppia key with the stored byte.
        /// </summary>
        private void CompleteLoad(object o)
        {
            LoadDettagli();
            bdNumDocTrasporto = DocumentoDiTrasporto.DDTNum;
            bdDataDocTrasporto = DocumentoDiTrasporto.DDTData;
            bdDataRitiro = DocumentoDiTrasporto.DataRitiro;

            var vTipoDDT = DocumentoDiTrasporto.TipoDDT;
            isDdt = DocumentoDiTrasporto.TipoDDT == Convert.ToByte(TipoDocumentoTrasporto.DDT);
            isBollaReso = DocumentoDiTrasporto.TipoDDT == Convert.ToByte(TipoDocumentoTrasporto.BollaReso);
            if (DocumentoDiTrasporto.Destinatario != null && DocumentoDiTrasporto.Destinatario.Id > 0)
            {
                bdDestinatarioSelected = DocumentoDiTrasporto.Destinatario;
                bdDestinatarioDescrSelected = DocumentoDiTrasporto.Destinatario.AnagraficaPrincipale.RagioneSociale;
            }
            if (DocumentoDiTrasporto.Vettore != null && DocumentoDiTrasporto.Vettore.Id > 0)
            {
                bdVettoreSelected = DocumentoDiTrasporto.Vettore;
                bdVettoreDescrSelected = DocumentoDiTrasporto.Vettore.AnagraficaPrincipale.RagioneSociale;
            }
            if (DocumentoDiTrasporto.PagamentoBollaReso != null && DocumentoDiTrasporto.PagamentoBollaReso.ModalitaPagamento != null
                && DocumentoDiTrasporto.PagamentoBollaReso.ModalitaPagamento.IdRec > 0)
                modalitaPagamentoSel = bdPagamentiList.Where(pag => pag.IdRec == DocumentoDiTrasporto.PagamentoBollaReso.ModalitaPagamento.IdRec).FirstOrDefault();

            var vTipoTrasport = DocumentoDiTrasporto.TipoTrasportatore;
            tipoTrasportoSel = (bdTipoTrasportoList.Where(trasp => Convert.ToByte(trasp.Key) == DocumentoDiTrasporto.TipoTrasportatore).FirstOrDefault());
            bdCausaleDocTrasporto = DocumentoDiTrasporto.Causale;
            bdNote = this.DocumentoDiTrasporto.Note;
            this.bdPesoTrasporto = this.DocumentoDiTrasporto.Peso;
            this.bdNColliTrasporto = this.DocumentoDiTrasporto.Colli;
            this.bdIndirizzoDestinatario = this.DocumentoDiTrasporto.IsIndirizzoDestinatario;
            this.bdLuogoDocTrasporto = this.DocumentoDiTrasporto.IndirizzoDestinatario;

            RefreshBinding("bd");
            OnPropertyChanged("IsEditableDdt");
            OnPropertyChanged("IsDocumentoOpen");
            OnPropertyChanged("IsBollaReso");
            OnPropertyChanged("IsDelAllDett");
            OnPropertyChanged("ExistIndirizzoDestinatario");
            OnPropertyChanged("IsTipoTrasportoVettore");
            IsChanged = false;

            AttachNotifySelectedObject();
            RefreshDelegateCommand();
            OnPropertyChanged("StatoDdt");
        }

        /// <summary>
        /// Paired with AttachPropertyChanged so that programmatic writes during save do not flag
        /// the document as edited.
        /// </summary>
        private void DetachPropertyChanged()
        {
            if (DocumentoDiTrasporto != null) DocumentoDiTrasporto.PropertyChanged -= documentoTrasporto_PropertyChanged;
        }

        private void AttachPropertyChanged()
        {
            if (DocumentoDiTrasporto != null) DocumentoDiTrasporto.PropertyChanged += documentoTrasporto_PropertyChanged;
        }

        /// <summary>
        /// Any change to a document field marks the view dirty and re-evaluates CanSave and the
        /// other commands.
        /// </summary>
        private void documentoTrasporto_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IsChanged = true;
            RefreshDelegateCommand();
        }

        /// <summary>
        /// Unlike SaveOperation, this compares full DateTime values. Example: insert at 10:00 today
        /// against a pickup date of today 00:00 is rejected here, but passes SaveOperation's
        /// date-only check.
        /// </summary>
        public override void SaveOnClose()
        {
            if (DocumentoDiTrasporto.DataInsertDoc > DocumentoDiTrasporto.DataRitiro)
            {
                ShowMessage(LocRM.GetString("ERR_DOC_TRASPORTO_DATE"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            CompleteDocumentoTrasporto();
            if (State == ViewModelState.New)
            {
                _documentiModel.InsertDocumentoTrasporto(DocumentoDiTrasporto);
            }
            else if (State == ViewModelState.Selected)
            {
                _documentiModel.UpdateDocumentoTrasporto(DocumentoDiTrasporto);
            }
            else if (State == ViewModelState.Filtered)
            {
                DocumentoDiTrasporto = DocumentoDiTrasporto.IdTestata > 0 ? _documentiModel.UpdateDocumentoTrasporto(DocumentoDiTrasporto) : _documentiModel.InsertDocumentoTrasporto(DocumentoDiTrasporto);
            }
        }

        /// <summary>
        /// Rejects an insert date later than the pickup date, ignoring time of day. It detaches the
        /// change handler so the copying and the returned document do not flag edits. A new
        /// document is inserted and the state becomes Filtered, where later saves update once
        /// IdTestata is positive. Handlers then re-attach to the returned document and both dirty
        /// flags are cleared. Exceptions are only logged.
        /// </summary>
        protected override void SaveOperation()
        {
            try
            {
                if (DocumentoDiTrasporto.DataInsertDoc.Date > DocumentoDiTrasporto.DataRitiro.Date)
                {
                    ShowMessage(LocRM.GetString("ERR_DOC_TRASPORTO_DATE"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                DetachPropertyChanged();
                CompleteDocumentoTrasporto();
                if (State == ViewModelState.New)
                {
                    DocumentoDiTrasporto = _documentiModel.InsertDocumentoTrasporto(DocumentoDiTrasporto);
                    State = ViewModelState.Filtered;
                }
                else if (State == ViewModelState.Selected)
                {
                    DocumentoDiTrasporto = _documentiModel.UpdateDocumentoTrasporto(DocumentoDiTrasporto);
                }
                else if (State == ViewModelState.Filtered)
                {
                    DocumentoDiTrasporto = DocumentoDiTrasporto.IdTestata > 0 ? _documentiModel.UpdateDocumentoTrasporto(DocumentoDiTrasporto) : _documentiModel.InsertDocumentoTrasporto(DocumentoDiTrasporto);
                }
                AttachPropertyChanged();
                IsChanged = isDettagliChanged = false;
                RefreshViewModelCommands();
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        /// <summary>
        /// Copies the selections into the document via SetDati, and rebuilds the grid when
        /// PurgeEmptyDetails reports that it removed rows. When a grid exists, its rows then become
        /// the document's detail list.
        /// </summary>
        protected void CompleteDocumentoTrasporto()
        {
            SetDati();
            if (DocumentoDiTrasporto.PurgeEmptyDetails())
            {
                LoadDettagli();
            }
            int[] iIDTestataDaCancellare = new int[] { };
            if (DocumentoDiTrasporto.Dettagli != null && DocumentoDiTrasporto.Dettagli.Count > 0)
            {
                if (bdDettagli == null || bdDettagli.Count == 0)
                {
                    iIDTestataDaCancellare = DocumentoDiTrasporto.Dettagli.Select(d => d.IdArtRiga).ToArray();
                }
                else
                {
                    var idInLista = bdDettagli.Where(p => p.IdArtRiga > 0).Select(o => o.IdArtRiga).ToArray();
                    iIDTestataDaCancellare = DocumentoDiTrasporto.Dettagli.Where(op => !(idInLista.Contains(op.IdArtRiga))).Select(op => op.IdArtRiga).ToArray();
                }
            }
            if (bdDettagli != null)
            {
                DocumentoDiTrasporto.Dettagli = bdDettagli.ToList<DettaglioDocumento>();
            }
        }

        /// <summary>
        /// Recipient and carrier are written only when selected, so existing values survive a null
        /// selection. The transport type always comes from the selected Coppia key. A payment is
        /// attached only in BollaReso mode and only when one is chosen.
        /// </summary>
        private void SetDati()
        {
            if (bdDestinatarioSelected != null)
            {
                DocumentoDiTrasporto.Destinatario = bdDestinatarioSelected;
                DocumentoDiTrasporto.IdDestinatario = bdDestinatarioSelected.Id;
            }
            DocumentoDiTrasporto.TipoTrasportatore = Convert.ToByte(bdTipoTrasportoSel.Key);
            if (bdVettoreSelected != null)
            {
                DocumentoDiTrasporto.Vettore = bdVettoreSelected;
                DocumentoDiTrasporto.IdVettore = bdVettoreSelected.Id;
            }
            if (isDdt)
                DocumentoDiTrasporto.TipoDDT = (byte)TipoDocumentoTrasporto.DDT;
            else
            {
                DocumentoDiTrasporto.TipoDDT = (byte)TipoDocumentoTrasporto.BollaReso;
                if (this.bdPagamentiSel != null)
                {
                    DocumentoDiTrasporto.PagamentoBollaReso = new Pagamento() { ModalitaPagamento = this.bdPagamentiSel };
                    DocumentoDiTrasporto.IdPagamento = this.bdPagamentiSel.IdRec;
                }
            }

        }

        /// <summary>
        /// Only a stored document (IdTestata &gt; 0) can be deleted. After the user confirms, the
        /// model delete runs synchronously; a negative result is shown as a localised error, and
        /// any other result closes the control.
        /// </summary>
        protected override void DeleteOperation()
        {
            if (DocumentoDiTrasporto.IdTestata > 0)
            {
                try
                {
                    DialogService.Show(LocRM.GetString("Elimina"), LocRM.GetString("ERR_UC_CONFIRM_DELETE"), MessageBoxButton.YesNo,
                    MessageBoxImage.Question, result =>
                    {
                        if (result.Equals(MessageBoxResult.Yes))
                        {
                            int res = _documentiModel.DeleteDocumentoTrasporto(DocumentoDiTrasporto.IdTestata);
                            if (res < 0) ShowMessage(LocRM.GetString(Utils.GetErrorMessage(res)).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Error);
                            else
                            {
                                CloseUserControl(null);
                            }
                        }
                    });
                }
                catch (Exception ex)
                {
                    Session.Instance.GoLog.Trace(this, ex);
                }
            }
        }

        /// <summary>
        /// Unhooks the grid, selection and document handlers before the base close, so that a
        /// closed view is no longer reachable from their events.
        /// </summary>
        public override void Close()
        {
            if (dettagliDocumentiDataGrid != null){
                dettagliDocumentiDataGrid.CollectionChanged -= bdDettagli_CollectionChanged;
            }
            DettachNotifySelectedObject();
            DettachDettaglioSelectedEvents();
            DetachPropertyChanged();
            base.Close();
        }

        /// <summary>
        /// Rebuilds the grid collection from the document details, sorted by OrdinamentoDettaglio.
        /// The handler on the old collection is removed first so it is not left attached to a
        /// replaced collection. Free-text rows get their unit of measure matched by IdUm, falling
        /// back to defaultUMisuraValue. Nothing happens when the document has no details.
        /// </summary>
        protected void LoadDettagli()
        {
            if (DocumentoDiTrasporto.Dettagli != null && DocumentoDiTrasporto.Dettagli.Count > 0)
            {
                try
                {
                    if (dettagliDocumentiDataGrid != null){
                        dettagliDocumentiDataGrid.CollectionChanged -= bdDettagli_CollectionChanged;
                    }
                    List<DettaglioDocumentoDataGrid> dettagliList = new List<DettaglioDocumentoDataGrid>();
                    DettaglioDocumentoDataGrid d;
                    foreach (var item in DocumentoDiTrasporto.Dettagli)
                    {
                        d = new DettaglioDocumentoDataGrid(item, uMisuraList, true);
                        if (d.IsLibero && uMisuraList != null)
                            d.UMisuraArt = uMisuraList.FirstOrDefault(o => o.IdUm == item.UMisuraArt.IdUm) ?? defaultUMisuraValue;

                        // Only ever raises the warehouse-row flag here; it is cleared by the
                        // delete operations.
                        if (!isDettagliMagazzino) isDettagliMagazzino = !d.IsLibero;

                        dettagliList.Add(d);
                    }

                    dettagliDocumentiDataGrid = new ObservableCollection<DettaglioDocumentoDataGrid>(dettagliList.OrderBy(x => x.OrdinamentoDettaglio));
                    if (dettagliDocumentiDataGrid != null)
                    {
                        dettagliDocumentiDataGrid.CollectionChanged += bdDettagli_CollectionChanged;
                        bdDettagli = dettagliDocumentiDataGrid;
                    }
                    OnPropertyChanged("bdDettagli");
                    OnPropertyChanged("bdTotaleDdt");
                    OnPropertyChanged("IsEnabledBtnArrowDown");
                    OnPropertyChanged("IsEnabledBtnArrowUp");
                }
                catch (Exception ex)
                {
                    Session.Instance.GoLog.Trace(this, ex);
                }
            }
        }
        #endregion

        #region Command Delegates
        /// <summary>
        /// Both previews build from the current document, and CallPreviewReportPrint sets the
        /// actual type.
        /// </summary>
        protected void PreviewBollaResoOperation(object param)
        {
            CallPreviewReportPrint(TipoDocumentoTrasporto.BollaReso, TransformTo(UCDDTState.BollaReso));
        }
        protected void PreviewDDTOperation(object param)
        {
            CallPreviewReportPrint(TipoDocumentoTrasporto.DDT, TransformTo(UCDDTState.DDT));
        }

        /// <summary>
        /// Builds a new DocumentoTrasporto from the current one, stamps it with the requested type,
        /// the pickup date, the number "Anteprima" and today's date, then opens UCPrintReport with
        /// the report kind that matches the type. A type that fails to parse falls back to the
        /// enum's zero value.
        /// </summary>
        protected void CallPreviewReportPrint(TipoDocumentoTrasporto statoDocTrasp, DocumentoTrasporto d)
        {
            var documento = this.TransformTo(ObreTo.View.UCDDTState.BollaReso);
            documento.TipoDDT = (byte)statoDocTrasp;
            documento.DataRitiro = bdDataRitiro;
            TipoDocumentoTrasporto enumVal;
            if (!Enum.TryParse("" + statoDocTrasp, out enumVal)) enumVal = 0;
            documento.SetCodiceDataForTipoDocTrasp(enumVal, "Anteprima", DateTime.Today);
            if (documento != null)
            {
                Dictionary<string, object> dicInstance = new Dictionary<string, object>
                    {
                        {"reportIenumerable", documento},
                        {"tipoDoc", LocRM.GetString(documento.TranslationKeyTipoDoc(enumVal))}
                    };

                var repType = ReportEnum.Documento;
                switch (statoDocTrasp)
                {
                    case TipoDocumentoTrasporto.BollaReso:repType = ReportEnum.BollaReso;break;
                    case TipoDocumentoTrasporto.DDT:repType = ReportEnum.DDT; break;
                }
                var a = new IUserControlParamEventArgs(typeof(UCPrintReport).FullName, dicInstance, ViewModelState.Filtered, ViewModelState.Filtered,repType);
                InstanceIUserControlByClassNameWithParam(a);
            }
        }

        /// <summary>
        /// Both supported targets build a new DocumentoTrasporto from the current one; any other
        /// value yields an empty document.
        /// </summary>
        protected DocumentoTrasporto TransformTo(UCDDTState destionationType)
        {
            var trandformedDocTDT = new DocumentoTrasporto();
            switch (destionationType)
            {
                case UCDDTState.BollaReso: trandformedDocTDT = new DocumentoTrasporto(this.documentoTrasporto); break;
                case UCDDTState.DDT: trandformedDocTDT = new DocumentoTrasporto(this.documentoTrasporto); break;
            }
            return trandformedDocTDT;
        }

        /// <summary>
        /// Both print commands go through the tax-data check with the DocumentoDiTrasporto status.
        /// </summary>
        protected virtual void BollaResoOperation(object param)
        {
            CheckPrintWithoutDatiFiscali(StatoAbstractDocumento.DocumentoDiTrasporto);
        }
        protected virtual void DDTOperation(object param)
        {
            CheckPrintWithoutDatiFiscali(StatoAbstractDocumento.DocumentoDiTrasporto);
        }

        /// <summary>
        /// Stampa del documento di trasporto
        /// </summary>
        protected override void PrintOperation()
        {
            DDTOperation(null);
        }

        /// <summary>
        /// Il documento di trasporto non si invia per SMS né per mail
        /// </summary>
        protected override bool CanSendSMS { get { return false; } }

        protected override void SendSMSOperation()
        {
        }

        protected override void SendMailOperation(object o)
        {
        }

        /// <summary>
        /// Does nothing without a recipient. For a customer the test reduces to an empty
        /// CodiceFiscale, and for a supplier to an empty PartitaIva; a party that is both is
        /// checked as a customer. When data is missing the user is asked whether to print anyway,
        /// with the $1, $2 and $3 placeholders filled in. Otherwise printing starts directly.
        /// </summary>
        protected void CheckPrintWithoutDatiFiscali(StatoAbstractDocumento stato)
        {
            try
            {
                if (this.documentoTrasporto != null && this.destinatarioSel != null)
                {
                    bool _CheckPritWithoutDatiFiscali = false;
                    string _stringaDatiFiscaliMancanti = string.Empty, _stringaDatiFiscaliMancanti_2 = string.Empty, _stringaDatiFiscaliMancanti_3 = string.Empty;
                    if ((this.destinatarioSel.IsCliente && string.IsNullOrEmpty(this.destinatarioSel.CodiceFiscale)) ||
                         (this.destinatarioSel.IsCliente && string.IsNullOrEmpty(this.destinatarioSel.CodiceFiscale) && string.IsNullOrEmpty(this.destinatarioSel.PartitaIva)))
                    {
                        _CheckPritWithoutDatiFiscali = true;
                        _stringaDatiFiscaliMancanti = "Codice fiscale";
                        _stringaDatiFiscaliMancanti_2 = "partita iva";
                        _stringaDatiFiscaliMancanti_3 = "cliente";
                    }
                    else if ((this.destinatarioSel.IsFornitore && string.IsNullOrEmpty(this.destinatarioSel.PartitaIva)) ||
                               (this.destinatarioSel.IsFornitore && string.IsNullOrEmpty(this.destinatarioSel.CodiceFiscale) && string.IsNullOrEmpty(this.destinatarioSel.PartitaIva)))
                    {
                        _CheckPritWithoutDatiFiscali = true;
                        _stringaDatiFiscaliMancanti = "Partita iva";
                        _stringaDatiFiscaliMancanti_2 = "codice fiscale";
                        _stringaDatiFiscaliMancanti_3 = "fornitore";
                    }
                    if (_CheckPritWithoutDatiFiscali)
                    {
                        DialogService.Show(LocRM.GetString("MsgPivaCfNullTitle"),
                            LocRM.GetString("MsgCheckDatiFiscaliNullQuestion").Replace("|", Environment.NewLine).Replace("$1", _stringaDatiFiscaliMancanti).Replace("$2", _stringaDatiFiscaliMancanti_2).Replace("$3", _stringaDatiFiscaliMancanti_3)
                            , MessageBoxButton.YesNo,
                            MessageBoxImage.Question, result =>
                            {
                                try
                                {
                                    if (result.Equals(MessageBoxResult.Yes))
                                    {
                                        PrintDocDDT(stato);
                                    }

                                }
                                catch (Exception ex)
                                {
                                    Session.Instance.GoLog.Trace(this, ex);
                                }

                            });
                    }
                    else
                        PrintDocDDT(stato);
                }
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }                         
        }

        /// <summary>
        /// Always prints the held document with the given status.
        /// </summary>
        protected void PrintDocDDT(StatoAbstractDocumento stato)
        {
            PrintDocumentoTrasporto(stato, documentoTrasporto);
        }

        /// <summary>
        /// In BollaReso mode with warehouse rows present, changing the party is refused, because
        /// those rows were loaded filtered by the current recipient's Id. Otherwise it records
        /// which button was pressed and requests all active parties. IsBusy stays set until
        /// PopulateAnagraficheElenco handles the result.
        /// </summary>
        private void SearchFornitoreChangedOperation(object param)
        {
            if (this.IsBollaReso && dettagliDocumentiDataGrid != null && dettagliDocumentiDataGrid.Count > 0 && this.isDettagliMagazzino)
            {
                Dialogs.ShowMessage(LocRM.GetString("Informazione"), LocRM.GetString("MsgRicercaFornitore"),
                                        MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            if (param != null)
            {
                if (((Button)param).Name == NAME_BUTTON_DESTINATARIO)
                {
                    nameButtonSel = NAME_BUTTON_DESTINATARIO;
                }
                else if (((Button)param).Name == NAME_BUTTON_VETTORE)
                {
                    nameButtonSel = NAME_BUTTON_VETTORE;
                }
            }
            try
            {
                IsBusy = true;
                _anagraficaModel.GetListAnagAttiveAsync("ALL", "");
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Add(this, ex);
            }
        }

        /// <summary>
        /// In DDT mode the lookup is opened in its DDT mode. Otherwise it is restricted to the
        /// supplier tab, and the trailing argument follows the same choice (0 or 1).
        /// </summary>
        private void OpenUCTabFornitoriOperation(object o)
        {
            try
            {
                Dictionary<string, object> dicInstance = new Dictionary<string, object>();
                if (this.bdIsDDT) 
                    dicInstance.Add("ModalitaDdt", true);
                else
                    dicInstance.Add("ModalitaSelected", UCAnagraficheModalitaExclusive.tabFornitori);
               
                InstanceIUserControlByClassNameWithParam(typeof(UCAnagrafiche).FullName, dicInstance, ViewModelState.Wait, ViewModelState.Filtered, this.bdIsDDT ? 0 : 1);
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        /// <summary>
        /// Records the pressed button as the party lookup does, then opens the payment tab; the
        /// choice returns under "ModalitaSelected".
        /// </summary>
        private void OpenUCTabPagamentiOperation(object param)
        {
            try
            {
                if (param != null)
                {
                    if (((Button)param).Name == NAME_BUTTON_DESTINATARIO)
                        nameButtonSel = NAME_BUTTON_DESTINATARIO;
                    else if (((Button)param).Name == NAME_BUTTON_VETTORE)
                        nameButtonSel = NAME_BUTTON_VETTORE;
                }
                Dictionary<string, object> dicInstance = new Dictionary<string, object>();
                InstanceIUserControlByClassNameWithParam(typeof(UCTabPagamenti).FullName, dicInstance, ViewModelState.Wait, ViewModelState.Filtered);
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        /// <summary>
        /// Marks the rows as changed so CanSave allows saving even if no document field changed.
        /// </summary>
        protected void AddNewDettLiberoOperation()
        {
            isDettagliChanged = true;
            AddNewDettaglioLiberoOperation(this.documentoTrasporto);
        }

        /// <summary>
        /// After the user confirms, removes the selected row and clears the selection. If no
        /// warehouse row remains, isDettagliMagazzino is reset so DDT mode and party searches
        /// become available again.
        /// </summary>
        public void DeleteDettaglioOperation()
        {
            DialogService.Show(LocRM.GetString("Elimina"), LocRM.GetString("ERR_UC_CONFIRM_DELETE"), MessageBoxButton.YesNo, MessageBoxImage.Question, result =>
            {
                try
                {
                    if (result.Equals(MessageBoxResult.Yes))
                    {
                        isDettagliChanged = true;
                        bdDettagli.Remove(bdDettaglioSelezionato);
                        OnPropertyChanged("bdDettagli");
                        OnPropertyChanged("bdTotaleDdt");
                        bdDettaglioSelezionato = null;
                        var dText = bdDettagli.Where(d=>!d.IsLibero).FirstOrDefault();
                        if (dText==null) this.isDettagliMagazzino = false;
                        RefreshDelegateCommand();
                    }
                }
                catch (Exception ex)
                {
                    Session.Instance.GoLog.Trace(this, ex);
                }
            });
        }

        /// <summary>
        /// Empties the grid after confirmation and applies the same warehouse-flag recheck as the
        /// single-row delete.
        /// </summary>
        public void DeleteAllDettagliOperation()
        {
            DialogService.Show(LocRM.GetString("Elimina"), LocRM.GetString("EliminaDettagliDDT"), MessageBoxButton.YesNo, MessageBoxImage.Question, result =>
            {
                try
                {
                    if (result.Equals(MessageBoxResult.Yes))
                    {
                        isDettagliChanged = true;
                        dettagliDocumentiDataGrid.Clear();
                        OnPropertyChanged("bdDettagli");
                        OnPropertyChanged("bdTotaleDdt");
                        bdDettaglioSelezionato = null;
                        var dText = bdDettagli.Where(d => !d.IsLibero).FirstOrDefault();
                        if (dText == null) this.isDettagliMagazzino = false;
                        RefreshDelegateCommand();
                    }
                }
                catch (Exception ex)
                {
                    Session.Instance.GoLog.Trace(this, ex);
                }
            });
        }

        /// <summary>
        /// With a stored recipient, the warehouse list is filtered by its Id and asked to return
        /// the picked loads under REF_LISTA_CARICHI_FORNITORE; without one it opens unfiltered.
        /// </summary>
        public void OpenUcMovimentiMagazzinoOperation()
        {
            try
            {
                Dictionary<string, object> dicInstance = new Dictionary<string, object>();
                if (this.destinatarioSel != null && destinatarioSel.Id > 0)
                {
                    dicInstance.Add("REF_FILTRO_FORNITORE", destinatarioSel.Id);
                    dicInstance.Add("REF_LISTA_CARICHI_FORNITORE", "LISTA_CARICHI_FORNITORE");
                }
                InstanceIUserControlByClassNameWithParam(typeof(UCMagazzinoListaOperazioni).FullName, dicInstance, ViewModelState.Wait, ViewModelState.Filtered, true);
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }
        #endregion Command Delegates

        #region CanExecute

        /// <summary>
        /// Preview additionally requires the document to be editable (status Aperto and not busy).
        /// </summary>
        public bool CanPreviewBollaReso { get { return (CanBollaReso && IsEditableDdt); } }
        /// <summary>
        /// Needs a recipient, a delivery address, BollaReso mode and a chosen payment, plus either
        /// warehouse rows or a non-DDT mode.
        /// </summary>
        protected virtual bool CanBollaReso
        {
            get
            {
                if (this.documentoTrasporto == null) return false;
                return this.destinatarioSel != null && !string.IsNullOrEmpty(this.DocumentoDiTrasporto.IndirizzoDestinatario)
                       && (this.isDettagliMagazzino || !this.IsDdt) && this.IsBollaReso && this.modalitaPagamentoSel != null;
            }
        }


        public bool CanPreviewDDT { get { return (CanDDT && IsEditableDdt); } }
        /// <summary>
        /// Needs a recipient, a delivery address, DDT mode, no warehouse rows, and at least one row
        /// that has a description and a quantity above zero.
        /// </summary>
        protected virtual bool CanDDT
        {
            get
            {
                if (this.DocumentoDiTrasporto == null) return false;
                
                return this.destinatarioSel != null && !string.IsNullOrEmpty(this.DocumentoDiTrasporto.IndirizzoDestinatario)
                        && bdDettagli != null && bdDettagli.Any(d => !string.IsNullOrWhiteSpace(d.DescArt) && d.QtaArtDdt > 0) && this.IsDdt && !this.isDettagliMagazzino;
            }
        }

        protected virtual bool CanAddNewDettaglioLibero {  get {return CanAddLibero;}}
        protected virtual bool CanAddDettaglioMagazzino { get { return CanDettaglioMagazzino; } }
        /// <summary>
        /// Warehouse loads need write or update rights, no load in progress, a stored recipient (Id
        /// &gt; 0) and BollaReso mode, because the recipient's Id filters the loads.
        /// </summary>
        protected virtual bool CanDettaglioMagazzino {
            get {
                if (this.DocumentoDiTrasporto == null) return false;
                return (UserCanWrite || UserCanUpdate) && !IsBusy && this.destinatarioSel != null && this.destinatarioSel.Id > 0 && this.IsBollaReso;
            }
        }
        /// <summary>
        /// Delete-all needs more than one row; a single row goes through the single delete.
        /// </summary>
        public bool CanDeleteDettaglio { get { return UserCanUpdate && !IsBusy && bdDettaglioSelezionato != null; } }
        public bool CanDeleteAllDettagli { get { return UserCanUpdate && !IsBusy && bdDettagli != null && bdDettagli.Count > 1; } }

        /// <summary>
        /// Saving needs a recipient description, a carrier description when the transport type is
        /// Vettore, a delivery address, pending changes to fields or rows, either DDT mode or
        /// BollaReso with a payment, and an editable document.
        /// </summary>
        public override bool CanSave
        {
            get {
                if (this.DocumentoDiTrasporto == null) return false;
                return !string.IsNullOrWhiteSpace(this.destinatarioDescrSel) &&
                       (tipoTrasportoSel.Value.ToString() != TipoMezzoTrasportatore.Vettore.ToString() || !string.IsNullOrWhiteSpace(this.vettoreDescrSel)) &&
                       !string.IsNullOrEmpty(this.DocumentoDiTrasporto.IndirizzoDestinatario) && (IsChanged || isDettagliChanged) && (this.IsDdt || IsBollaReso && this.modalitaPagamentoSel != null) && IsEditableDdt;

            }
        }

        /// <summary>
        /// Deletion is limited to stored documents whose status and DDT status are both still
        /// Aperto.
        /// </summary>
        public override bool CanDelete { get { return base.CanDelete && State == ViewModelState.Selected && DocumentoDiTrasporto != null && DocumentoDiTrasporto.StatoDdt == Convert.ToByte(StatoAbstractDocumento.Aperto) && DocumentoDiTrasporto.StatoEnum == StatoAbstractDocumento.Aperto; } }

        protected override bool CanPrint
        {
            get { return base.CanPrint && DocumentoDiTrasporto != null && DocumentoDiTrasporto.StatoDdt != Convert.ToByte(TipoDocumentoTrasporto.BollaReso) && DocumentoDiTrasporto.StatoDdt != Convert.ToByte(TipoDocumentoTrasporto.DDT); }
        }
        #endregion CanExecute

        #region Proprietà

        /// <summary>
        /// Detects the carrier option by comparing the selected Coppia's Value text with the enum
        /// member's name.
        /// </summary>
        public bool IsTipoTrasportoVettore { get { return tipoTrasportoSel != null && tipoTrasportoSel.Value.ToString() == TipoMezzoTrasportatore.Vettore.ToString(); } }
        public bool ExistIndirizzoDestinatario { get { return destinatarioSel != null && destinatarioSel.Id > 0 && !string.IsNullOrEmpty(destinatarioSel.Indirizzo); } }

        public bool IsDdt { get { return isDdt; } }
        public bool IsBollaReso { get { return isBollaReso; } }
        /// <summary>
        /// Only an Aperto document can be edited, and never while a load is in progress.
        /// </summary>
        public bool IsEditableDdt { get { return !IsBusy && DocumentoDiTrasporto != null && DocumentoDiTrasporto.StatoDdt == Convert.ToByte(StatoAbstractDocumento.Aperto); } }
        /// <summary>
        /// True while a new BollaReso still lacks a payment choice.
        /// </summary>
        public bool IsNotSelPagamento { get { return this.IsDocumentoNew && IsBollaReso && this.modalitaPagamentoSel == null; } }
        /// <summary>
        /// True while the carrier transport type is chosen but no carrier has been picked, for a
        /// new or still-editable document.
        /// </summary>
        public bool IsNotSelVettore { get { return (this.IsDocumentoNew || this.IsEditableDdt) && IsTipoTrasportoVettore && vettoreSel == null; } }
        /// <summary>
        /// Every state except Selected counts as new, including Filtered after a first save.
        /// </summary>
        public bool IsDocumentoNew { get { return (State != ViewModelState.Selected); } }
        public bool IsDelAllDett { get { return !IsBusy && DocumentoDiTrasporto != null && bdDettagli != null && bdDettagli.Count > 0; } }
        #endregion Proprietà


        #region Business Properties

        /// <summary>
        /// Refuses to change mode while warehouse rows are present, showing a message instead.
        /// Otherwise it sets both flags as opposites and notifies every dependent property. The
        /// total and the commands are refreshed either way.
        /// </summary>
        public bool bdIsDDT
        {
            get { return isDdt; }
            set
            {
                if (bdDettagli != null && bdDettagli.Count>0 && this.isDettagliMagazzino)
                {
                    Dialogs.ShowMessage(LocRM.GetString("Informazione"), LocRM.GetString("MsgCheckBoxDDT").Replace("|",Environment.NewLine),
                        MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                {
                    isDdt = value;
                    isBollaReso = !isDdt;
                    OnPropertyChanged("bdIsDDT");
                    OnPropertyChanged("bdIsBollaReso");
                    OnPropertyChanged("IsBollaReso");
                    OnPropertyChanged("IsDdt");
                    OnPropertyChanged("IsNotSelPagamento");
                }
                OnPropertyChanged("TotaleImponibile");
                RefreshDelegateCommand();
            }
        }

        /// <summary>
        /// Refuses BollaReso for a recipient who is a customer and not a supplier. Otherwise it
        /// sets both flags as opposites, mirroring bdIsDDT.
        /// </summary>
        public bool bdIsBollaReso
        {
            get { return isBollaReso; }
            set
            {
                if (bdDestinatarioSelected != null && bdDestinatarioSelected.IsCliente && !bdDestinatarioSelected.IsFornitore)
                {
                    Dialogs.ShowMessage(LocRM.GetString("Informazione"), LocRM.GetString("MsgCheckBoxBollaReso").Replace("|", Environment.NewLine),
                        MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                {
                    isBollaReso = value;
                    isDdt = !isBollaReso;
                    OnPropertyChanged("bdIsBollaReso");
                    OnPropertyChanged("bdIsDDT");
                    OnPropertyChanged("IsBollaReso");
                    OnPropertyChanged("IsDdt");
                    OnPropertyChanged("IsNotSelPagamento");
                }
                RefreshDelegateCommand();
            }
        }

        /// <summary>
        /// A null value leaves the current recipient in place. A non-null value is also written
        /// into the document. Commands are refreshed when going from no recipient to one, or when
        /// the new value Equals the current one. The change is notified inside the try and again in
        /// finally, so bindings update even after a logged exception.
        /// </summary>
        public Anagrafica bdDestinatarioSelected
        {
            get { return destinatarioSel; }
            set
            {
                try
                {
                    var needToRefreshCanExecute = (destinatarioSel == null && value != null) || (destinatarioSel != null && destinatarioSel.Equals(value));
                    if (value != null)
                    {
                        destinatarioSel = value;
                        DocumentoDiTrasporto.Destinatario = value;
                    }
                    if (destinatarioSel != null)
                    {
                        nuovoDestinatario = null;
                    }
                    OnPropertyChanged("bdDestinatarioSelected");
                    if (needToRefreshCanExecute) RefreshDelegateCommand();
                }
                catch (Exception ex)
                {
                    Session.Instance.GoLog.Trace(this, ex);
                }                                
                finally
                {
                    OnPropertyChanged("bdDestinatarioSelected");
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "ruleDestinatarioRequire")]
        public string bdDestinatarioDescrSelected
        {
            get { return destinatarioDescrSel; }
            set
            {
                destinatarioDescrSel = value;
                OnPropertyChanged("bdDestinatarioDescrSelected");
            }
        }
        
        public List<ModalitaPagamento> bdPagamentiList { get { return pagamentiList; } set { pagamentiList = value; OnPropertyChanged("bdPagamentiList"); } }
        /// <summary>
        /// Always wraps the value in a new Pagamento on the document, even when the value is null.
        /// The refresh rule matches bdDestinatarioSelected.
        /// </summary>
        public ModalitaPagamento bdPagamentiSel
        {
            get { return modalitaPagamentoSel; }
            set
            {
                var needToRefreshCanExecute = (modalitaPagamentoSel == null && value != null) || (modalitaPagamentoSel != null && modalitaPagamentoSel.Equals(value));
                modalitaPagamentoSel = value;
                Pagamento pag = new Pagamento() { ModalitaPagamento = value };
                DocumentoDiTrasporto.PagamentoBollaReso = pag;
                OnPropertyChanged("bdPagamentiSel");
                if (needToRefreshCanExecute) RefreshDelegateCommand();
            }
        }
        
        /// <summary>
        /// Only stores the carrier; SetDati writes it into the document at save time.
        /// </summary>
        public Anagrafica bdVettoreSelected
        {
            get { return vettoreSel; }
            set
            {
                try
                {
                    vettoreSel = value;
                    if (vettoreSel != null) {
                        nuovoVettore = null;
                    }
                }
                catch (Exception ex)
                {
                    Session.Instance.GoLog.Trace(this, ex);
                }
                finally
                {
                    OnPropertyChanged("bdVettoreSelected");
                }
            }
        }

        public string bdVettoreDescrSelected
        {
            get { return vettoreDescrSel; }
            set
            {
                vettoreDescrSel = value;
                OnPropertyChanged("bdVettoreDescrSelected");
            }
        }

        /// <summary>
        /// Loaded and returned quantities of the selected row, taken from the warehouse load it
        /// came from.
        /// </summary>
        public decimal QtaCarico { get { return this.bdDettaglioSelezionato.QtaCarico; } }

        public decimal QtaResa { get { return this.bdDettaglioSelezionato.QtaResa; } }
        public bool VisColumn { get { return IsDocumentoNew && IsBollaReso; } }

        /// <summary>
        /// A null number is shown as an empty string.
        /// </summary>
        public string bdNumDocTrasporto
        {
            get { return DocumentoDiTrasporto.DDTNum != null ? DocumentoDiTrasporto.DDTNum : String.Empty; }
            set
            {
                DocumentoDiTrasporto.DDTNum = value;
                OnPropertyChanged("bdNumDocTrasporto");
            }
        }

        /// <summary>
        /// The date is only meaningful once a number exists; until then MinValue is returned.
        /// </summary>
        public DateTime bdDataDocTrasporto
        {
            get { return DocumentoDiTrasporto != null && DocumentoDiTrasporto.DDTNum != null ? DocumentoDiTrasporto.DDTData : DateTime.MinValue; }
            set
            {
                if (DocumentoDiTrasporto == null) Session.Instance.GoLog.Debug(this, "Documento di trasporto non impostato ne a nuovo ne in editing");
                else
                {
                    DocumentoDiTrasporto.DDTData = value;
                    OnPropertyChanged("bdDataDocTrasporto");
                }
            }
        }
        /// <summary>
        /// Text bound while no number exists; once a number is set, the getter shows DDTData as
        /// dd/MM/yyyy instead.
        /// </summary>
        string dataString;
        public string bdDataDocTrasportoString
        {
            get { return DocumentoDiTrasporto != null && DocumentoDiTrasporto.DDTNum != null ? DocumentoDiTrasporto.DDTData.ToString("dd/MM/yyyy") : dataString != null ? dataString : string.Empty; }
            set 
            {
                dataString = value;
            }
        }

        /// <summary>
        /// For stored documents (Filtered or Selected), reading moves a past pickup date forward to
        /// today and writes it back. For example, yesterday's date is returned as today, and once
        /// change tracking is attached that write may mark the document as changed.
        /// </summary>
        public DateTime bdDataRitiro
        {
            get
            {
                if ((State == ViewModelState.Filtered || State == ViewModelState.Selected) && this.DocumentoDiTrasporto != null 
                     && this.DocumentoDiTrasporto.DataRitiro < DateTime.Today)
                    this.DocumentoDiTrasporto.DataRitiro = DateTime.Today;
                return DocumentoDiTrasporto.DataRitiro;
            }
            set
            {
                if (DocumentoDiTrasporto != null) DocumentoDiTrasporto.DataRitiro = value;
                OnPropertyChanged("bdDataRitiro");
            }
        }

        public DateTime bdDataInsertDocTrasporto
        {
            get { return DocumentoDiTrasporto != null ? DocumentoDiTrasporto.DataInsertDoc : DateTime.MinValue; }
            set
            {
                if (DocumentoDiTrasporto != null) DocumentoDiTrasporto.DataInsertDoc = value;
                OnPropertyChanged("bdDataInsertDocTrasporto");
            }
        }

        public string bdCausaleDocTrasporto
        {
            get { return DocumentoDiTrasporto.Causale != null ? DocumentoDiTrasporto.Causale : String.Empty; }
            set
            {
                if (DocumentoDiTrasporto != null) DocumentoDiTrasporto.Causale = value;
                OnPropertyChanged("bdCausaleDocTrasporto");
            }
        }
        public int bdNColliTrasporto
        {
            get { var str = this.DocumentoDiTrasporto.Colli; return str; }
            set
            {
                if (DocumentoDiTrasporto != null) DocumentoDiTrasporto.Colli = value;
                OnPropertyChanged("bdNColliTrasporto");
            }
        }

        /// <summary>
        /// Weight is stored rounded to two decimals, with midpoints away from zero: 1.005 becomes
        /// 1.01.
        /// </summary>
        public decimal bdPesoTrasporto
        {
            get { var str = this.DocumentoDiTrasporto.Peso; return str; }
            set
            {
                if (DocumentoDiTrasporto != null) DocumentoDiTrasporto.Peso = Decimal.Round(value, 2, MidpointRounding.AwayFromZero);
                OnPropertyChanged("bdPeso");
            }
        }
        public string bdAspettoEsterioreTrasporto
        {
            get { return DocumentoDiTrasporto.AspettoEsteriore != null ? DocumentoDiTrasporto.AspettoEsteriore : String.Empty; }
            set
            {
                if (DocumentoDiTrasporto != null) DocumentoDiTrasporto.AspettoEsteriore = value;
                OnPropertyChanged("bdAspettoEsterioreTrasporto");
            }
        }

        /// <summary>
        /// Acts only on a real change. Turning it off clears the delivery place. Turning it on
        /// refills the place from the recipient's postal address, with '|' as line breaks, but only
        /// when the recipient has an Indirizzo.
        /// </summary>
        public bool bdIndirizzoDestinatario
        {
            get { return DocumentoDiTrasporto.IsIndirizzoDestinatario; }
            set
            {
                if (this.DocumentoDiTrasporto.IsIndirizzoDestinatario != value) { 
                    DocumentoDiTrasporto.IsIndirizzoDestinatario = value;
                    if (! this.DocumentoDiTrasporto.IsIndirizzoDestinatario)
                        bdLuogoDocTrasporto = string.Empty;
                    else if (destinatarioSel != null && !string.IsNullOrEmpty(destinatarioSel.Indirizzo))
                        bdLuogoDocTrasporto = destinatarioSel.IndirizzoPostale.Replace("|", Environment.NewLine);
                    OnPropertyChanged("bdIndirizzoDestinatario");
                }                
            }
        }

        /// <summary>
        /// Validation message key used when the delivery place is empty.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "ruleLuogoDestinatarioRequire")]
        public string bdLuogoDocTrasporto
        {
            get { return DocumentoDiTrasporto.IndirizzoDestinatario != null ? DocumentoDiTrasporto.IndirizzoDestinatario : String.Empty; }
            set
            {
                if (DocumentoDiTrasporto != null) DocumentoDiTrasporto.IndirizzoDestinatario = value;
                OnPropertyChanged("bdLuogoDocTrasporto");
            }
        }

        public string bdNote
        {
            get { return DocumentoDiTrasporto.Note != null ? DocumentoDiTrasporto.Note : String.Empty; }
            set
            {
                if (DocumentoDiTrasporto != null) DocumentoDiTrasporto.Note = value;
                OnPropertyChanged("bdNote");
            }
        }

        public List<Coppia> bdTipoTrasportoList { get { return tipoTrasportoList; } set { tipoTrasportoList = value; OnPropertyChanged("bdTipoTrasportoList"); } }
        /// <summary>
        /// Stores the selected key as a byte on the document and notifies the carrier-related
        /// flags, because choosing Vettore makes a carrier required by CanSave.
        /// </summary>
        public Coppia bdTipoTrasportoSel
        {
            get { return tipoTrasportoSel; }
            set {
                var needToRefreshCanExecute = (tipoTrasportoSel == null && value != null) || (tipoTrasportoSel != null && tipoTrasportoSel.Equals(value));
                tipoTrasportoSel = value;
                Coppia c = new Coppia() {Key = value.Key, Value = value.Value };
                if (DocumentoDiTrasporto != null) DocumentoDiTrasporto.TipoTrasportatore = Convert.ToByte(c.Key);
                OnPropertyChanged("bdTipoTrasportoSel");
                OnPropertyChanged("IsTipoTrasportoVettore");
                OnPropertyChanged("IsNotSelVettore");
                if (needToRefreshCanExecute) RefreshDelegateCommand();
            }
        }

        public string lblInfoDatiVettore
        {
            get { return LocRM.GetString("lblInfoDatiVettore").Replace("|",Environment.NewLine); }
        }
        /// <summary>
        /// With no document the status reads as Chiuso.
        /// </summary>
        public StatoAbstractDocumento StatoDdt { get { return DocumentoDiTrasporto != null ? DocumentoDiTrasporto.StatoEnumDdt : StatoAbstractDocumento.Chiuso; } }

        /// <summary>
        /// Builds the three transport options only once and selects the first (key 1) by default.
        /// It always calls CheckInitCompleted, because Init counted this step whether or not the
        /// list already existed.
        /// </summary>
        private void loadTipiTrasportoDictionary()
        {
            if (bdTipoTrasportoList == null)
            {
                bdTipoTrasportoList = new List<Coppia>();
                Coppia coppia;
                for (int i = 0; i < tipoTrasportoName.Length; i++)
                {
                    coppia = new Coppia() { Key = i + 1, Value = LocRM.GetString(tipoTrasportoName[i].ToString()) };
                    bdTipoTrasportoList.Add(coppia);
                }
                tipoTrasportoSel = bdTipoTrasportoList.Select(p => p).FirstOrDefault();
                OnPropertyChanged("bdTipoTrasportoList");
            }
            CheckInitCompleted();
        }

        /// <summary>
        /// Each read sums TotaleRowDdt over the grid, rounds it to two decimals away from zero and
        /// stores it on the document. For example, rows of 10.125 and 5.10 give 15.225, which is
        /// stored as 15.23. Without a grid, the stored total is returned unchanged.
        /// </summary>
        public decimal bdTotaleDdt {
            get
            {
                if (bdDettagli != null)
                {
                    var totale = bdDettagli.Sum(t => t.TotaleRowDdt);
                    DocumentoDiTrasporto.Totale = Decimal.Round(totale, 2, MidpointRounding.AwayFromZero);
                }
                return DocumentoDiTrasporto.Totale;
            }
            set
            {
                if (DocumentoDiTrasporto != null)
                {
                    DocumentoDiTrasporto.Totale = value;
                }
                OnPropertyChanged("bdTotaleDdt");
            }
        }

        #endregion Business Properties
    }
}
