/*
 * Drives a vehicle editing screen: it loads one vehicle and its client associations, lets the user
 * edit plate, chassis, registration and revision data, saves or deletes the vehicle, and manages
 * the road assistance contract. Loading runs as a chain of asynchronous callbacks. Init starts the
 * model selector component, its EndInitEvent loads the vehicle, the vehicle callback loads the
 * associations, and that callback starts up to three road assistance queries. A shared counter
 * (semaforo) makes CheckInitCompleted refresh commands and clear IsBusy only after the last of
 * those queries answers. A plate search first looks in the local store and falls back to the CE
 * service; the isCeTargaSearch and isUpdateRevisionSearch flags decide which handler takes the
 * answer.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using Brite.Controls;
using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.View;

using System.ComponentModel.DataAnnotations;
using System.Windows.Threading;

namespace ObreTo.ViewModel
{
    public class UCVeicoliViewModel : UserControlAbstractViewModel
    {

        #region [    DELEGATE   ]

        /// <summary>
        /// Delegate used with Dispatcher.BeginInvoke so that CE plate results, which arrive from
        /// the model's event, are handled on the dispatcher's thread.
        /// </summary>
        public delegate void HandlerTargainfoComplete(TargainfoEventArgs ae);

        #endregion

        /// <summary>
        /// Returned by GetModuleCode to identify this screen.
        /// </summary>
        public const string MODULE_CODE = "mnuVeicoli";

        public const string REF_ANAGRAFICA = "CodiceAnagrafica";
        /// <summary>
        /// Input key whose mere presence in a New state marks the screen as opened from a client
        /// record; it sets fromAnagrafica, which disables the association commands and makes
        /// SaveRecord close the control after inserting.
        /// </summary>
        public const string REF_ANAGRAFICA_NUOVO_VEICOLO = "AnagraficaNuovoVeicolo";

        /// <summary>
        /// Output key under which SaveRecord hands the saved Veicolo back when closing the control.
        /// </summary>
        public const string REF_VEICOLO = "Veicolo";
        /// <summary>
        /// Input key carrying an int vehicle id; LoadDataFromInput casts it directly, so the value
        /// must be boxed as int.
        /// </summary>
        public const string REF_ID_VEICOLO = "IdVeicolo";
        /// <summary>
        /// Input key carrying a plate string; the vehicle is then looked up asynchronously by
        /// plate.
        /// </summary>
        public const string REF_TARGA_VEICOLO = "TargaVeicolo";

        /// <summary>
        /// Used as a year count by CheckDataImmatric (a vehicle qualifies for road assistance until
        /// 12 years after registration) and, by CheckRevisione, as the upper bound for the
        /// registration and revision months.
        /// </summary>
        public const int VINCOLO_ANNI_IMMATRIC_FOR_ASSIST_STRADALE = 12;

        public const string VISIBILITY_PROPERTIES = "VISIBILITY";
        public const string ENABLED_PROPERTIES = "ENABLED";
        
        private VeicoloModel _veicoloModel;

        private CEModel _CEModel;
        private VeicoloClienteModel _veicoloClienteModel;

        private AssistenzaStradaleModel _assistenzaStradaleModel;

        /// <summary>
        /// Backing field of VeicoloAttivo; code that reads it directly, unlike the property, can
        /// see null.
        /// </summary>
        private Veicolo veicoloAttivo;
        /// <summary>
        /// Client associations shown in the grid; the first entry without DataDismissione is
        /// treated as the current owner for road assistance.
        /// </summary>
        private ObservableCollection<VeicoloCliente> associazioni;
        private VeicoloCliente associazioneClienteInGrid;
        private bool aggiungiAnagEnabled;
        /// <summary>
        /// Set once the expired-revision warning has been shown during a CE plate search, so the
        /// same search warns only once; each new search clears it.
        /// </summary>
        private bool hasAskedRevisioneExpired;
        private string nextRevision;
        private string nextRevisionColor;

        /// <summary>
        /// True when the screen was opened from a client record to create a vehicle; it disables
        /// association editing and makes a successful insert close the screen.
        /// </summary>
        private bool fromAnagrafica;
        /// <summary>
        /// True while a plate search started by the user is running; it makes the association
        /// callback ask whether to classify the vehicle through CE instead of simply clearing
        /// IsBusy.
        /// </summary>
        private bool isCeTargaSearch;

        /// <summary>
        /// Routes the next CE answer to the revision-only handler instead of the full vehicle fill.
        /// </summary>
        private bool isUpdateRevisionSearch;
        /// <summary>
        /// Counts revision refreshes; CanAggiornaRevisione allows one only while this is below 1,
        /// so the command works once per instance.
        /// </summary>
        private int countRevisionSearch;
        
        /// <summary>
        /// Road assistance contract already issued for the current plate, or null; a null value
        /// switches the print command to the create-then-print path.
        /// </summary>
        private AssistenzaStradaleContract assistenzaStradaleContract;
        private int idAssistenzaStradale;
        private string msgAssistenzaStradale;
        private string msgInfoAssistenzaStradale;
        private string msgAssistenzaStradaleColor;
        private ModelloComponentViewModel _modelloViewModel;

        private string textButtonAssistStradale;

        #region Commands

        /// <summary>
        /// Search from Motorizzazione Chilometric
        /// </summary>
        public DelegateCommand SearchFromCEbyTargaCommand { get; set; }

        /// <summary>
        /// Ouverture UC Anagafiche veicoli
        /// </summary>
        public DelegateCommand OpenUCAnagraficaVeicoliCommand { get; set; }

        /// <summary>
        /// Cancella associazione veicolo e cliente
        /// </summary>
        public DelegateCommand DeleteVeicoloClienteCommand { get; set; }


        /// <summary>
        /// Dismetti veicolo... do data cessione su associazione veicolocliente (click button tasto delro in datagrid)
        /// </summary>
        public DelegateCommand DismettiVeicoloCommand { get; set; }

        /// <summary>
        /// Abilita(Rimetti in officina) veicolo... set null data cessione su associazione veicolocliente (click button tasto ripristina in datagrid)
        /// </summary>
        public DelegateCommand AbilitaVeicoloCommand { get; set; }

        public DelegateCommand AggiornaRevisioneCommand { get; set; }

        public DelegateCommand StampaAssistenzaStradaleCommand { get; set; }

        public DelegateCommand OpenPopupInfoCommand { get; set; }

        /// <summary>
        /// Answers from the road assistance service; until the callbacks arrive, false and 0 keep
        /// the activation button and message hidden.
        /// </summary>
        private bool canCreateContract = false;
        private int limitContracts = 0;
        #endregion

        /// <summary>
        /// Builds the models first, because the command predicates and handlers rely on the model
        /// fields and their event subscriptions.
        /// </summary>
        public UCVeicoliViewModel()
        {
            InitModels();
            OpenUCAnagraficaVeicoliCommand = new DelegateCommand(o => OpenUCAnagraficaVeicoli(), o => CanAssociaAnagrafica);
            DeleteVeicoloClienteCommand = new DelegateCommand(o => DeleteVeicoloClienteOperation(), o => CanDeleteVeicoloCliente);
            SearchFromCEbyTargaCommand = new DelegateCommand(o => SearchFromCEbyTargaOperation(), o => CanSearchCE);
            DismettiVeicoloCommand = new DelegateCommand(o => DismettiVeicoloOperation(), o => CanDismettiVeicolo);
            AbilitaVeicoloCommand = new DelegateCommand(o => AbilitaVeicoloOperation(), o => CanAbilitaVeicolo);

            OkCommand = new DelegateCommand(o => SaveRecord(), o => CanSave);

            DeleteCommand = new DelegateCommand(o => DeleteRecord(), o => CanDelete);
            SearchCommand = new DelegateCommand(o => FiltraRecord(), o => CanSearch);

            // These two commands take the command parameter directly, while the others wrap
            // parameterless methods.
            StampaAssistenzaStradaleCommand = new DelegateCommand(StampaAssistenzaStradaleOperation, o => CanStampaAssistenzaStradale);
            AggiornaRevisioneCommand = new DelegateCommand(AggiornaRevisioneOperation, o => CanAggiornaRevisione);

            // The popup toggle is always enabled; OpenPopupInfoOperation itself checks that the
            // parameter is the expected Popup.
            OpenPopupInfoCommand= new DelegateCommand(OpenPopupInfoOperation, o => {return true;});
        }

        #region [   init  ]

        /// <summary>
        /// Init Models All Models Usati da uc 
        /// </summary>
        public override void InitModels()
        {
            // Each model gets its completion handlers here and is registered with the base class
            // through AddBaseModel; DestroyModels removes the same subscriptions.
            _CEModel = new CEModel();
            _CEModel.OnGetInfobyTargaCompleted += _CEModel_OnGetInfobyTargaCompleted;

            _veicoloModel = new VeicoloModel();
            _veicoloModel.OnGetVeicoloCompleted += _veicoloModel_OnGetVeicoloCompleted;
            _veicoloModel.OnGetVeicoliClienteCompleted += _veicoloModel_OnGetVeicoliClienteCompleted;
            _veicoloModel.OnGetVeicoloNotFound += _veicoloModel_OnGetVeicoloNotFound; 
       
            _veicoloClienteModel = new VeicoloClienteModel();

            _assistenzaStradaleModel= new AssistenzaStradaleModel();
            _assistenzaStradaleModel.OnEndCanCreateContractCompleted += _assistenzaStradaleModel_OnEndCanCreateContractCompleted;
            _assistenzaStradaleModel.OnEndGetLimitOfContractsCompleted += _assistenzaStradaleModel_OnEndGetLimitOfContractsCompleted;
            _assistenzaStradaleModel.OnEndGetContractCompleted += _assistenzaStradaleModel_OnEndGetContractCompleted;

            AddBaseModel(_CEModel);
            AddBaseModel(_veicoloModel);
            AddBaseModel(_veicoloClienteModel);
            AddBaseModel(_assistenzaStradaleModel);

            base.InitModels();
        }

        /// <summary>
        /// Aggiornamento stato pulsanti conditioned
        /// </summary>
        protected override void RefreshViewModelCommandsConditioned()
        {
            RaiseCanExecuteForCommand(SearchFromCEbyTargaCommand);
            RaiseCanExecuteForCommand(OpenUCAnagraficaVeicoliCommand);

            RaiseCanExecuteForCommand(DeleteVeicoloClienteCommand);
            RaiseCanExecuteForCommand(DismettiVeicoloCommand);
            RaiseCanExecuteForCommand(AbilitaVeicoloCommand);

            RaiseCanExecuteForCommand(StampaAssistenzaStradaleCommand);
            RaiseCanExecuteForCommand(OpenPopupInfoCommand);
            // Recomputing road assistance texts here keeps the message, button text and visibility
            // flags in step with every command refresh.
            RefreshAssistenzaStradale();

            RaiseCanExecuteForCommand(AggiornaRevisioneCommand);       
        }

        /// <summary>
        /// Aggiornamento stato pulsanti unconditioned
        /// </summary>
        protected override void RefreshViewModelCommandsUnConditioned()
        {
           
        }

        public override void Close()
        {
            // Detaches from the association list and the model selector so the closed screen no
            // longer receives their events, then closes the selector it owns.
            if (associazioni != null) associazioni.CollectionChanged -= BaseCollectionChanged;
            if (_modelloViewModel != null)
            {
                _modelloViewModel.PropertyChanged -= _modelloViewModel_PropertyChanged;
                _modelloViewModel.EndInitEvent -= _modelloViewModel_EndInitEvent;
                _modelloViewModel.Close();
            }

            base.Close();
        }

        /// <summary>
        /// Activity at closing
        /// </summary>
        public override void DestroyModels()
        {
            // Toglie registrazione EVENTI
            _veicoloModel.OnGetVeicoloCompleted -= _veicoloModel_OnGetVeicoloCompleted;
            _veicoloModel.OnGetVeicoliClienteCompleted -= _veicoloModel_OnGetVeicoliClienteCompleted;
            _veicoloModel.OnGetVeicoloNotFound -= _veicoloModel_OnGetVeicoloNotFound;
            _CEModel.OnGetInfobyTargaCompleted -= _CEModel_OnGetInfobyTargaCompleted;

            _assistenzaStradaleModel.OnEndCanCreateContractCompleted -= _assistenzaStradaleModel_OnEndCanCreateContractCompleted;
            _assistenzaStradaleModel.OnEndGetLimitOfContractsCompleted -= _assistenzaStradaleModel_OnEndGetLimitOfContractsCompleted;
            _assistenzaStradaleModel.OnEndGetContractCompleted -= _assistenzaStradaleModel_OnEndGetContractCompleted;
            base.DestroyModels();
        }

        /// <summary>
        /// Init di tutti i Model e componenti secondari
        /// </summary>
        public override void Init()
        {
            // ModelloViewModel must be assigned before Init runs, since Init calls straight into
            // it; loading the vehicle then continues in _modelloViewModel_EndInitEvent.
            IsBusy = true;
            _modelloViewModel.Init();
        }

        /// <summary>
        /// Caricamento Dati da Input data
        /// </summary>
        protected override void LoadDataFromInput()
        {
            // The branches are not exclusive: each is tested on its own, so input that holds both
            // an id and a plate runs both lookups and calls Init twice.
            if (State.Equals(ViewModelState.Selected) && InputArguments.ContainsKey(REF_ID_VEICOLO))
            {
                int idv = (int)InputArguments[REF_ID_VEICOLO];
                // Only the id is known here; the stub Veicolo lets _modelloViewModel_EndInitEvent
                // see Id > 0 and fetch the full record.
                VeicoloAttivo = new Veicolo() { Id = idv };
                Init();
            }
            if (State.Equals(ViewModelState.Selected) && InputArguments.ContainsKey(REF_TARGA_VEICOLO))
            {
                string targa = (string)InputArguments[REF_TARGA_VEICOLO];
                _veicoloModel.GetVeicoloByTargaAsync(targa);
                Init();
            }
            if (State.Equals(ViewModelState.New))
            {
                if (InputArguments.ContainsKey(REF_ANAGRAFICA_NUOVO_VEICOLO)) this.fromAnagrafica = true;
                Init();
            }
            // Handles a client coming back from the client screen opened by
            // OpenUCAnagraficaVeicoli: the association is inserted at once with the current time,
            // and the grid is reloaded only when the insert returns a positive id.
            if (State.Equals(ViewModelState.Selected) && (InputArguments.ContainsKey("Id_Anagrafica_sel_in_list") || InputArguments.ContainsKey("Manodopera_Anagrafica")))
            {
                Anagrafica anag = InputArguments.ContainsKey("Id_Anagrafica_sel_in_list") ? (Anagrafica)InputArguments["Id_Anagrafica_sel_in_list"] : (Anagrafica)InputArguments["Manodopera_Anagrafica"];
                VeicoloCliente vc = new VeicoloCliente() { Cliente = anag, Veicolo = veicoloAttivo, DataAssociazione = DateTime.Now };
                int idvc = _veicoloModel.InsertVeicoloCliente(vc);
                if (idvc > 0)
                {
                    this.IsBusy = true;
                    _veicoloModel.GetVeicoliClienteFromVeicolo(veicoloAttivo.Id);
                }
            }
        }
        public override string GetLabel()
        {
            // For a saved vehicle, the resource text has its $1 placeholder replaced by the
            // trimmed plate; for a new vehicle or a null vehicle the plain label is used.
            LabelHeaderTabItem = (State == ViewModelState.New || veicoloAttivo==null) ? LocRM.GetString("lblVeicolo") : LocRM.GetString("lblVeicoloWithTarga").Replace("$1", veicoloAttivo.Targa.Trim());
            return LabelHeaderTabItem;
        }

        /// <summary>
        /// Set Label NAV bar
        /// </summary>
        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("lblVeicolo");
        }

        /// <summary>
        /// Get Module Code
        /// </summary>
        /// <returns></returns>
        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }
        #endregion

        /// <summary>
        /// The getter creates an empty Veicolo on first read, so the bd properties can always
        /// dereference it; the setter moves change tracking from the old object to the new one.
        /// </summary>
        internal Veicolo VeicoloAttivo
        {
            get
            {
                return veicoloAttivo ?? (veicoloAttivo = new Veicolo());
            }
            set
            {
                veicoloAttivo = value;
                DettachNotifySelectedObject();
                this.INotifySelectedObject = value;
            }
        }

        public ModelloComponentViewModel ModelloViewModel
        {
            get { return _modelloViewModel; }
            set
            {
                // Unsubscribes from and unregisters the previous selector before taking the new
                // one, so a replaced component stops driving IsBusy and vehicle loading.
                if (_modelloViewModel != null)
                {
                    RemoveComponent(_modelloViewModel);
                    _modelloViewModel.PropertyChanged -= _modelloViewModel_PropertyChanged;
                    _modelloViewModel.EndInitEvent -= _modelloViewModel_EndInitEvent;
                }
                _modelloViewModel = value;
                OnPropertyChanged("ModelloViewModel");
                if (_modelloViewModel != null)
                {
                    _modelloViewModel.PropertyChanged += _modelloViewModel_PropertyChanged;
                    _modelloViewModel.EndInitEvent += _modelloViewModel_EndInitEvent;
                    AddComponent(_modelloViewModel);
                }
            }
        }

        /// <summary>
        /// Runs when the model selector has finished loading its lists. A selected vehicle with a
        /// real id is fetched from the store; any other case starts a blank vehicle with a default
        /// of 2 warranty years and turns on change tracking.
        /// </summary>
        void _modelloViewModel_EndInitEvent(object sender, EventArgs e)
        {
            IsBusy = true;
            if (this.State == ViewModelState.Selected && veicoloAttivo.Id > 0)
            {
                _veicoloModel.GetVeicolo(veicoloAttivo.Id);
            }
            else
            {
                IsBusy = false;
                Veicolo v = new Veicolo();
                this.VeicoloAttivo = v;
                bdAnniGaranzia = 2;
                AttachNotifySelectedObject();
            }
        }

        /// <summary>
        /// Mirrors the selector's busy state and copies each change of selected version, with its
        /// engine code, into the active vehicle; clearing the selection clears both fields.
        /// </summary>
        void _modelloViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e == null) return;
            if (e.PropertyName.Equals("IsBusy"))
            {
                this.IsBusy = _modelloViewModel.IsBusy;
            }
            else if (e.PropertyName.Equals("bdVersioneSel"))
            {
                if (_modelloViewModel.IsSelectedObject)
                {
                    this.VeicoloAttivo.Versione = _modelloViewModel.bdVersioneSel;
                    this.VeicoloAttivo.CodiceMotore = _modelloViewModel.bdVersioneSel.CodiceMotore;
                }
                else
                {
                    this.VeicoloAttivo.Versione = null;
                    this.VeicoloAttivo.CodiceMotore = null;
                }
            }
        }

        #region [   command operation   ]

        /// <summary>
        /// Works on the grid's selected association; the store call returns a negative error code
        /// on failure, which Utils.GetErrorMessage turns into a resource key whose "|" characters
        /// become line breaks.
        /// </summary>
        private void DeleteVeicoloClienteOperation()
        {
            if (associazioneClienteInGrid != null)
            {
                try
                {
                    DialogService.Show(LocRM.GetString("Elimina"), LocRM.GetString("ERR_UC_CONFIRM_DELETE"),
                          MessageBoxButton.YesNo, MessageBoxImage.Question, result =>
                          {
                              if (result.Equals(MessageBoxResult.Yes))
                              {
                                  int id = _veicoloModel.DeleteVeicoloCliente(associazioneClienteInGrid.Id);
                                  if (id < 0) ShowMessage(LocRM.GetString(Utils.GetErrorMessage(id)).Replace("|", Environment.NewLine),
                                                                    MessageBoxButton.OK, MessageBoxImage.Hand);
                                  else
                                  {
                                      // The row is removed locally only after the store reports
                                      // success, so the grid matches the database without a
                                      // reload.
                                      associazioni.Remove(associazioneClienteInGrid);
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
        /// Reopening and dismissing share one routine; the flag decides whether the dismissal date
        /// is set or cleared.
        /// </summary>
        private void AbilitaVeicoloOperation()
        {
            updateVeicoloClienteCessione(false);
        }


        private void DismettiVeicoloOperation()
        {
            updateVeicoloClienteCessione(true);
        }

        /// <summary>
        /// Without an existing contract, the user must confirm activation for the plate and then
        /// accept the checkbox dialog; with a contract the report is printed directly.
        /// </summary>
        private void StampaAssistenzaStradaleOperation(object param)
        {
            try
            {
                if (this.AssistenzaStradaleContract == null)
                {
                    string msg = LocRM.GetString("Msg_Confirm_Stampa_Polizza_Assistenza_Stradale");
                    msg = msg.Replace("$1", veicoloAttivo.Targa);
                    try
                    {
                        DialogService.Show(LocRM.GetString("fraAssistenzaStradale"), msg,
                              MessageBoxButton.YesNo, MessageBoxImage.Question, result =>
                              {
                                  if (result.Equals(MessageBoxResult.Yes))
                                  {
                                      ShowMessageConfirmPrint();
                                  }
                              });
                    }
                    catch (Exception ex)
                    {
                        Session.Instance.GoLog.Trace(this, ex);
                    }
                }
                else if (this.AssistenzaStradaleContract != null)
                    StampaReportAssistenzaStradale();
                
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        /// <summary>
        /// Custom dialog with an activate button and a required checkbox; the callback result is
        /// "Close" on cancel, and the code goes on only when the result is the CheckBox.
        /// </summary>
        private void ShowMessageConfirmPrint()
        {
            DialogService.ShowCustomWithOptions(
                 LocRM.GetString("fraAssistenzaStradale"),//title
                 LocRM.GetString("alert").ToUpper() + ":",//header
                 new List<MessageBoxExButton>
                 {
                     new MessageBoxExButton("Attiva", LocRM.GetString("btnAttiva"), true),
                     new MessageBoxExButton("Close", LocRM.GetString("btnAnnulla"))
                 },//buttons
                 MessageBoxExIcons.Question,
                 new List<MessageBoxExOptions>
                 {
                     new MessageBoxExOptions(LocRM.GetString("Ckb_tampa_Assist_Stradale")
                                                    .Replace("|",Environment.NewLine), 
                                            new System.Windows.Controls.CheckBox(), true)        
                 },
                 "CheckBox",
                 result =>
                 {
                     if (!"Close".Equals(result))
                     {
                         if (result != null && result is System.Windows.Controls.CheckBox)
                         {
                             this.IsBusy = true;
                             // Unsaved vehicle edits are written first so that the contract refers
                             // to stored data.
                             if(IsChanged) SaveRecord();

                             PopulateAssistenzaStradale();
                             // CreateContract returns the stored contract or null; null shows the
                             // no-change error and leaves the print step out.
                             AssistenzaStradaleContract = _assistenzaStradaleModel.CreateContract(this.AssistenzaStradaleContract);
                             if (this.AssistenzaStradaleContract != null)
                                 StampaReportAssistenzaStradale();
                             else
                             {
                                 this.IsBusy = false;
                                 DialogService.Show(LocRM.GetString("fraAssistenzaStradale"), LocRM.GetString("ERR_DB_NOCHANGE"),
                                                    MessageBoxButton.OK, MessageBoxImage.Error, result2 =>
                                                    {
                                                    });
                             }
                         }
                     }
                 });
        }

        /// <summary>
        /// Builds a new contract for today from the active vehicle and the first association
        /// without a dismissal date; it relies on such an association being present, because
        /// vclient is dereferenced without a check.
        /// </summary>
        private void PopulateAssistenzaStradale()
        {
            VeicoloCliente vclient = associazioni.Where(vc => !vc.DataDismissione.HasValue).FirstOrDefault();
           
            this.AssistenzaStradaleContract = new AssistenzaStradaleContract();
            this.AssistenzaStradaleContract.IdVeicolo = this.veicoloAttivo.Id;
            this.AssistenzaStradaleContract.IdVeicoloCliente= vclient.Id;
            this.AssistenzaStradaleContract.Cliente = vclient.Cliente;
            this.AssistenzaStradaleContract.Veicolo = this.veicoloAttivo;
            this.AssistenzaStradaleContract.DtEmissione = DateTime.Today;
        }

        /// <summary>
        /// Stampa report
        /// </summary>
        private void StampaReportAssistenzaStradale()
        {
            try
            {
                // The contract itself is passed to the report screen under the "reportIenumerable"
                // key; IsBusy is cleared before the report control opens.
                ReportEnum enumReport = ReportEnum.AssistenzaStradale;
                IsBusy = false;
                var dic = new Dictionary<String, Object> { 
                    {"reportIenumerable", AssistenzaStradaleContract}
                };

                InstanceIUserControlByClassNameWithParam(typeof(UCPrintReport).FullName, dic, ViewModelState.None, ViewModelState.Filtered, enumReport);
                if (this.assistenzaStradaleContract != null)
                {
                    this.RefreshAssistenzaStradale();
                }
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        /// <summary>
        /// Toggles the info popup that the view passes as the command parameter; any other object,
        /// or a popup with another name, is ignored.
        /// </summary>
        private void OpenPopupInfoOperation(Object param)
        {
            if (param != null && param is Popup)
            {
                Popup p= (Popup)param;
                if (p.Name == "PopupInfo")
                {
                    p.IsOpen = !p.IsOpen;
                    OnPropertyChanged("PopupInfo");
                    this.RefreshDelegateCommand();
                }
            }
        }

        /// <summary>
        /// Asks for confirmation, then records the date on the selected association through the
        /// store. isCeduto true stores the current time as DataDismissione, false clears it; the
        /// local row changes only when the store call succeeds.
        /// </summary>
        private void updateVeicoloClienteCessione(bool isCeduto)
        {
            if (associazioneClienteInGrid != null)
            {
                try
                {
                    string msg = isCeduto ? LocRM.GetString("ERR_UC_CONFIRM_CESSIONE") : LocRM.GetString("ERR_UC_CONFIRM_ABILITAZIONE");
                    DialogService.Show(LocRM.GetString("Cessione"), msg,
                        MessageBoxButton.YesNo, MessageBoxImage.Question, result =>
                        {
                            if (result.Equals(MessageBoxResult.Yes))
                            {
                                DateTime? dch = DateTime.Now;
                                if (!_veicoloClienteModel.UpdateVeicoloClienteCessione(associazioneClienteInGrid.Id, dch, isCeduto))
                                {
                                    ShowMessage(LocRM.GetString("ERR_CESSIONE"), MessageBoxButton.OK, MessageBoxImage.Hand);
                                   
                                }
                                else
                                {
                                    // Updating the row in place does not raise a collection
                                    // change, so the Associazioni and Can* notifications below are
                                    // raised by hand to refresh the grid and buttons.
                                    associazioneClienteInGrid.DataDismissione = isCeduto ? dch : null;
                                    OnPropertyChanged("Associazioni");

                                    RefreshViewModelCommandsConditioned();
                                    
                                    OnPropertyChanged("CanAbilitaVeicolo");
                                    OnPropertyChanged("CanDismettiVeicolo");
                                    OnPropertyChanged("CanDeleteVeicoloCliente");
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

        #endregion

        #region Property Conparat|DataTime|TextBoxWithPopup|MM YYYY|ShowMessage|RelayoutState|SetStatusPopulateDBControls

        /// <summary>
        /// BooleanProperty
        /// </summary>
        private bool CanAssociaAnagrafica
        {
            // Associating a client needs a stored vehicle (Id > 0) and is off when the screen was
            // opened from a client record.
            get { return UserCanUpdate && this.IsBusy == false && fromAnagrafica == false && VeicoloAttivo.Id > 0; }
        }
        private void OpenUCAnagraficaVeicoli()
        {
            // Opens the client screen in Wait state with REF_FROM_VEICOLO; the client chosen there
            // comes back through LoadDataFromInput, which inserts the association.
            InstanceIUserControlByClassNameWithParam(typeof(UCAnagrafiche).FullName, new Dictionary<string, object> { { "REF_FROM_VEICOLO", 1 } }, ViewModelState.Wait,
                                                     ViewModelState.Selected, 0);
        }

        public bool CanDeleteVeicoloCliente
        {
            get { return UserCanUpdate && this.IsBusy == false && fromAnagrafica == false && associazioneClienteInGrid != null && associazioni.Count > 0; }
        }

        public bool CanDismettiVeicolo
        {
            // Dismissal is offered only for an association that has no DataDismissione yet;
            // CanAbilitaVeicolo below is the exact opposite test on the same field.
            get { return UserCanUpdate && this.IsBusy == false && fromAnagrafica == false && associazioneClienteInGrid != null && associazioni.Count > 0 && associazioneClienteInGrid.DataDismissione == null; }
        }

        public bool CanAbilitaVeicolo
        {
            get { return UserCanUpdate && this.IsBusy == false && fromAnagrafica == false && associazioneClienteInGrid != null && associazioni.Count > 0 && associazioneClienteInGrid.DataDismissione != null; }
        }

        /// <summary>
        /// Starts the road assistance queries and sets semaforo to the number of answers expected:
        /// 2 always (can-create and limit), 3 when the vehicle has a plate, because the contract
        /// lookup also runs. For example, a vehicle with a plate needs three callbacks before
        /// CheckInitCompleted reaches zero.
        /// </summary>
        private void LoadAssistenzaStradale()
        {
            if (Session.Instance.IsEnabledAssistenzaStradale)
            {
                semaforo = 2;
                if (veicoloAttivo != null && !string.IsNullOrEmpty(veicoloAttivo.Targa)) semaforo++;
                _assistenzaStradaleModel.CanCreateContract();
                _assistenzaStradaleModel.GetLimitOfContracts();
                if (veicoloAttivo != null && !string.IsNullOrEmpty(veicoloAttivo.Targa))
                {
                    _assistenzaStradaleModel.GetContract(veicoloAttivo.Targa);
                }
            }
            else
            {
                // With road assistance disabled no callbacks will come, so busy is cleared here.
                IsBusy = false;
            }
        }
        #endregion

        #region [ Async Callbacks ]

        /// <summary>
        /// Replaces the grid list and starts the road assistance queries only when the list is not
        /// empty. During a user plate search the classification question is queued on the
        /// dispatcher; otherwise IsBusy is cleared at once, even if assistance answers are still
        /// pending.
        /// </summary>
        private void _veicoloModel_OnGetVeicoliClienteCompleted(object sender, VeicoliClienteEventArgs ae)
        {
            this.Associazioni = new ObservableCollection<VeicoloCliente>(ae.List);
            if (ae.List.Count > 0)
            {
                LoadAssistenzaStradale();
            }

            if (isCeTargaSearch)
            {
                Dispatcher.BeginInvoke(new GenericEventHandler(ShowMessageClassification), DispatcherPriority.Send, new Object[] { null });
                
            }
            else
            {
                IsBusy = false;

            }
            this.AttachNotifySelectedObject();
        }

        /// <summary>
        /// Asks whether to classify the vehicle through CE. Yes reuses the not-found handler, which
        /// clears isCeTargaSearch and queries CE by plate; No only clears the flag.
        /// </summary>
        private void ShowMessageClassification(object o)
        {
            IsBusy = false;
            DialogService.Show(LocRM.GetString("CeTargaClassify"), LocRM.GetString("CeTargaClassifyQuestion"),
                            MessageBoxButton.YesNo, MessageBoxImage.Question, result =>
                            {
                                if (result.Equals(MessageBoxResult.Yes))
                                {
                                    IsBusy = true;
                                    _veicoloModel_OnGetVeicoloNotFound(null, EventArgs.Empty);
                                }
                                else
                                {
                                    isCeTargaSearch = false;
                                }
                            });
        }

        public delegate void HandlerVeicoloDelegate(VeicoloEventArgs ae);

        private void _veicoloModel_OnGetVeicoloCompleted(object sender, VeicoloEventArgs ae)
        {
            // Marshals the vehicle result to the dispatcher thread before it touches bound
            // properties.
            Dispatcher.BeginInvoke(new HandlerVeicoloDelegate(OnGetVeicoloCompleted), DispatcherPriority.Send, new Object[] { ae });
        }

        /// <summary>
        /// Copies the loaded vehicle into the bindable properties. Each registration or revision
        /// setter calls CheckData(true), so the next revision text is recomputed while the fields
        /// are filled. A stored vehicle (Id &gt; 0) then becomes Selected and its associations
        /// load; an unknown one ends the search and clears busy.
        /// </summary>
        private void OnGetVeicoloCompleted(VeicoloEventArgs vea)
        {
            this.VeicoloAttivo = vea.Vc;  
            // The engine code stored on the vehicle is pushed into its version so the model
            // selector shows it.
            if(VeicoloAttivo.Versione != null)
                VeicoloAttivo.Versione.CodiceMotore = VeicoloAttivo.MotorCode;
            bdTarga = VeicoloAttivo.Targa;
            bdVeicoloSpeciale = VeicoloAttivo.IsSpeciale;
            bdVeicoloNonRevisionabile = VeicoloAttivo.IsNotRevisionabile;
            //Model
            _modelloViewModel.bdVersioneSel = VeicoloAttivo.Versione;
            bdNumTelaio = VeicoloAttivo.NumeroTelaio;
            bdAltroModello = VeicoloAttivo.AltroModello;
            bdAltroMotore = VeicoloAttivo.AltroMotore;
            bdImmatrAnno = VeicoloAttivo.AnnoImmatricolazione;
            bdImmatrMese = VeicoloAttivo.MeseImmatricolazione;
            bdAnniGaranzia = VeicoloAttivo.AnniGaranzia;
            bdRevisioneAnno = VeicoloAttivo.AnnoRevisione;
            bdRevisioneMese = VeicoloAttivo.MeseRevisione;

            RefreshHeaderTabItemUC();

            CheckData(true);

            if (veicoloAttivo.Id > 0)
            {
                State = ViewModelState.Selected;
                _veicoloModel.GetVeicoliClienteFromVeicolo(veicoloAttivo.Id);
            }
            else
            {
                this.IsBusy = false;
                isCeTargaSearch = false;
                AttachNotifySelectedObject();
            }

        }

        #endregion      

       
        /// <summary>
        /// RegularExpressionAttribute must match the whole value, so a plate is 1 to 20 letters,
        /// digits or spaces; the property is also required.
        /// </summary>
        [RegularExpression(@"[a-zA-Z0-9 ]{1,20}", ErrorMessage = "ruleTarga")]
        [Required(ErrorMessage = "ruleTargaRequire")]
        public string bdTarga
        {
            get { return VeicoloAttivo.Targa; }
            set
            {
                VeicoloAttivo.Targa = value;
                OnPropertyChanged("bdTarga");
            }
        }

        public string bdNumTelaio
        {
            get { return VeicoloAttivo.NumeroTelaio; }
            set
            {
                VeicoloAttivo.NumeroTelaio = value;
                OnPropertyChanged("bdNumTelaio");
            }
        }

        public string bdAltroMotore
        {
            get { return VeicoloAttivo.AltroMotore; }
            set
            {
                VeicoloAttivo.AltroMotore = value;
                OnPropertyChanged("bdAltroMotore");
            }
        }

        /// <summary>
        /// Accepts 0, a four-digit year or an empty value; 0 is the value for an unknown year.
        /// </summary>
        [RegularExpression(@"(0|\d{4})?", ErrorMessage = "ruleAnnoImmatrRequire")]
        public Int16 bdImmatrAnno
        {
            get
            {
                return VeicoloAttivo.AnnoImmatricolazione;

            }
            set
            {
                VeicoloAttivo.AnnoImmatricolazione = value;
                OnPropertyChanged("bdImmatrAnno");
                // Each change to registration or revision data recomputes the next-revision text
                // through CheckData.
                CheckData(true);
            }
        }

        [Range(0, 12, ErrorMessage = "ruleMeseImmatrRequire")]
        public Int16 bdImmatrMese
        {
            get
            {
                return VeicoloAttivo.MeseImmatricolazione;
            }
            set
            {
                VeicoloAttivo.MeseImmatricolazione = value;
                OnPropertyChanged("bdImmatrMese");
                CheckData(true);
            }
        }

        /// <summary>
        /// A single digit or empty, so warranty years range 0 to 9 when validation applies.
        /// </summary>
        [RegularExpression(@"\d?", ErrorMessage = "ruleAnniGaranzia")]
        public byte bdAnniGaranzia
        {
            get { return VeicoloAttivo.AnniGaranzia; }
            set
            {
                VeicoloAttivo.AnniGaranzia = value;
                OnPropertyChanged("bdAnniGaranzia");
            }
        }

        [RegularExpression(@"(0|\d{4})?", ErrorMessage = "ruleAnnoImmatrRequire")]
        public Int16 bdRevisioneAnno
        {
            get
            {
                return VeicoloAttivo.AnnoRevisione;
            }
            set
            {
                VeicoloAttivo.AnnoRevisione = value;
                OnPropertyChanged("bdRevisioneAnno");
                CheckData(true);
            }
        }

        [Range(0, 12, ErrorMessage = "ruleMeseImmatrRequire")]
        public Int16 bdRevisioneMese
        {
            get
            {
                return VeicoloAttivo.MeseRevisione;
            }
            set
            {
                VeicoloAttivo.MeseRevisione = value;
                OnPropertyChanged("bdRevisioneMese");
                CheckData(true);
            }
        }

        public bool bdVeicoloSpeciale
        {
            get { return VeicoloAttivo.IsSpeciale; }
            set
            {
                VeicoloAttivo.IsSpeciale = value;
                OnPropertyChanged("bdVeicoloSpeciale");
                // The special-vehicle flag is passed to the next-revision calculation, so toggling
                // it recomputes the revision text.
                CheckRevisione();
            }
        }

        public bool bdVeicoloNonRevisionabile
        {
            get { return VeicoloAttivo.IsNotRevisionabile; }
            set
            {
                VeicoloAttivo.IsNotRevisionabile = value;
                OnPropertyChanged("bdVeicoloNonRevisionabile");
            }
        }    

        /// <summary>
        /// Moves the collection-changed subscription from the old list to the new one and notifies
        /// every flag that depends on the list.
        /// </summary>
        public ObservableCollection<VeicoloCliente> Associazioni
        {
            get { return associazioni; }
            set
            {
                if (associazioni != null) associazioni.CollectionChanged -= BaseCollectionChanged;
                associazioni = value;
                if (associazioni != null) associazioni.CollectionChanged += BaseCollectionChanged;
                OnPropertyChanged("Associazioni");
                OnPropertyChanged("CanAbilitaVeicolo");
                OnPropertyChanged("CanDismettiVeicolo");
                OnPropertyChanged("CanDeleteVeicoloCliente");
                OnPropertyChanged("IsVisibleAssistenzaStradale");
            }
        }

        /// <summary>
        /// The grid selection decides which association the delete, dismiss and reopen commands act
        /// on, so every dependent flag and command is refreshed.
        /// </summary>
        public VeicoloCliente AssociazioneClienteSelected
        {
            get { return associazioneClienteInGrid; }
            set
            {
                associazioneClienteInGrid = value;
                OnPropertyChanged("AssociazioneClienteSelected"); //secondo i parametri della griglia saranno abilitati i tasti  
                OnPropertyChanged("CanAbilitaVeicolo"); //secondo i parametri della griglia saranno abilitati i tasti
                OnPropertyChanged("CanDismettiVeicolo");//secondo i parametri della griglia saranno abilitati i tasti
                OnPropertyChanged("CanDeleteVeicoloCliente");//secondo i parametri della griglia saranno abilitati i tasti 
                this.RefreshViewModelCommandsConditioned();
            }
        }

        public bool bdAggiungiAnagEnabled
        {
            get { return aggiungiAnagEnabled; }
            set
            {
                aggiungiAnagEnabled = value;
                OnPropertyChanged("bdAggiungiAnagEnabled");
            }
        }

        public string bdAltroModello
        {
            get { return VeicoloAttivo.AltroModello; }
            set
            {
                VeicoloAttivo.AltroModello = value;
                OnPropertyChanged("bdAltroModello");
            }
        }

        public string bdNextRevision
        {
            get { return nextRevision; }
            set
            {
                nextRevision = value;
                OnPropertyChanged("bdNextRevision");
            }
        }

        public string bdNextRevisionColor
        {
            // Null maps to "Black" so the view always gets a colour name.
            get { return nextRevisionColor ?? "Black"; }
            set
            {
                nextRevisionColor = value; ;
                OnPropertyChanged("bdNextRevisionColor");
            }
        }

        #region [    ASSISTENZA STRADALE   ] 

        public string bdAssistenzaStradale
        {
            get { return msgAssistenzaStradale; }
            set
            {
                msgAssistenzaStradale = value;
                OnPropertyChanged("bdAssistenzaStradale");
            }
        }

        public string bdTextButtonAssistStradale
        {
            get { return textButtonAssistStradale; }
            set
            {
                textButtonAssistStradale = value;
                OnPropertyChanged("bdTextButtonAssistStradale");
            }
        }

        public string bdInfoAssistenzaStradale
        {
            get { return msgInfoAssistenzaStradale; }
            set
            {
                msgInfoAssistenzaStradale = value;
                OnPropertyChanged("bdInfoAssistenzaStradale");
            }
        }

        public string bdAssistenzaStradaleColor
        {
            get { return msgAssistenzaStradaleColor ?? "Black"; }
            set
            {
                msgAssistenzaStradaleColor = value; ;
                OnPropertyChanged("bdAssistenzaStradaleColor");
            }
        }
	    #endregion

        /// <summary>
        /// Controllo dati
        /// </summary>
        private bool CheckData(bool bLoad)
        {
            bool bRitorno = true;

            if (!String.IsNullOrEmpty(bdTarga))
            {
                // Writing back through bdTarga raises a change notification even when no space was
                // removed.
                bdTarga = bdTarga.Replace(" ", "");
            }

            //Deve controllare nel DB se la targa inserita è
            //già presente a db da un'altra parte
            if (!bLoad)
            {
                int id = _veicoloModel.CheckTarga(bdTarga);
                bRitorno = (id == 0 || id == veicoloAttivo.Id);
                if (!bRitorno)
                    ObreTo.Utilities.Dialogs.ShowMessage(
                        LocRM.GetString("alert"), LocRM.GetString("ERR_EXIST_TARGA"),
                        MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            //Controlla revisione
            CheckRevisione();

            return bRitorno;
        }

        /// <summary>
        /// Controllo revisione
        /// </summary>
        private bool CheckRevisione()
        {
            if (this.bdImmatrMese < 0 || this.bdImmatrMese > VINCOLO_ANNI_IMMATRIC_FOR_ASSIST_STRADALE ||
                this.bdRevisioneMese < 0 || this.bdRevisioneMese > VINCOLO_ANNI_IMMATRIC_FOR_ASSIST_STRADALE)
            {
                this.bdNextRevisionColor = "Red";
                this.bdNextRevision = LocRM.GetString("ERR_REVISIONE_DATA");
                return false;
            }
            else
            {
                DateTime dtNextRevision = StoreProcedureImplentation.CalculateNext((int)this.bdImmatrMese, (int)this.bdImmatrAnno, (int)this.bdRevisioneMese, (int)this.bdRevisioneAnno, this.bdVeicoloSpeciale);
                DateTime dtRef;
                // Day 1 of this month plus one month minus one day gives the last day of this
                // month, so a revision falling anywhere in the current month already counts as
                // expired.
                dtRef = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                dtRef = dtRef.AddMonths(1);
                dtRef = dtRef.AddDays(-1);


                if (dtRef > dtNextRevision)
                {
                    this.bdNextRevisionColor = "Red";
                    this.bdNextRevision = LocRM.GetString("ERR_REVISIONE_SCADUTA");
                    return false;
                }
                else
                {
                    this.bdNextRevisionColor = "Blue";
                    this.bdNextRevision = LocRM.GetString("NEXT_REVISIONE") + ": " + dtNextRevision.ToString("MMMM yyyy", System.Globalization.DateTimeFormatInfo.CurrentInfo);
                    return true;
                }
            }
        }

        /// <summary>
        /// Looks at the current owner (the first association without a dismissal date) and returns
        /// true when that client's Comune is empty, or when it is filled and the client is not
        /// marked foreign; a true result also loads the mandatory-fields info text.
        /// </summary>
        private bool CheckDatiObbligatoriForAssistStradale()
        {
            bool hasnot = false;
            if (associazioni != null && associazioni.Count > 0)
            {
                VeicoloCliente vclient = associazioni.Where(vc => !vc.DataDismissione.HasValue).FirstOrDefault();
                if (vclient != null && vclient.Cliente != null && (String.IsNullOrEmpty(vclient.Cliente.Comune) || (!String.IsNullOrEmpty(vclient.Cliente.Comune) && !vclient.Cliente.IsStraniero)))
                    hasnot = true;
            }
            if (hasnot)
                this.bdInfoAssistenzaStradale= LocRM.GetString("Mag_CampiObbligatori_per_Assistenza_stradale")
                                                    .Replace("|",Environment.NewLine);
            return hasnot;
        }

        /// <summary>
        /// The print command is enabled in two cases: there is no contract and every creation check
        /// passes (permission, a positive limit, registration age, vehicle model, client data), or
        /// there is a contract and it was issued by the current user's workshop code.
        /// </summary>
        private bool CheckDatiForAssistStradale()
        {
            return (this.AssistenzaStradaleContract == null && this.canCreateContract && this.limitContracts > 0 &&
                        this.CheckDataImmatric() && 
                        this.CheckDatiVeicolo() &&
                        this.CheckDatiCliente())
                    ||
                    (this.AssistenzaStradaleContract != null && 
                        this.AssistenzaStradaleContract.CodiceOfficina != null && 
                        this.AssistenzaStradaleContract.CodiceOfficina.Equals(Session.Instance.CurrentUser.CodiceOfficina));
        }

        /// <summary>
        /// Needs a year and month both above 0; the vehicle qualifies while day 1 of its
        /// registration month plus 12 years is today or later. A vehicle registered eleven years
        /// ago passes, one registered thirteen years ago fails.
        /// </summary>
        private bool CheckDataImmatric()
        {
            bool bRitorno = false;
            if (veicoloAttivo != null && this.bdImmatrAnno>0 && this.bdImmatrMese>0)
            {
                DateTime dtImm = new DateTime((int)this.bdImmatrAnno, (int)this.bdImmatrMese, 1);
                DateTime limit = dtImm.AddYears(VINCOLO_ANNI_IMMATRIC_FOR_ASSIST_STRADALE);
                if (limit >= DateTime.Today) bRitorno = true;
             }
            return bRitorno;
        }

        private bool CheckDatiVeicolo()
        {
            bool bRitorno = false;
            if (veicoloAttivo != null)
            {
                // The && binds tighter than ||, so either a version with a model description or a
                // free-text AltroModello is enough.
                bRitorno = veicoloAttivo.Versione!= null && !String.IsNullOrWhiteSpace(veicoloAttivo.Versione.MarcaModelloVersione) || !String.IsNullOrWhiteSpace(veicoloAttivo.AltroModello);
            }
            return bRitorno;
        }

        /// <summary>
        /// The current owner must have a VAT number or a tax code, plus an address and a Comune;
        /// otherwise the result is false.
        /// </summary>
        private bool CheckDatiCliente()
        {
            bool bRitorno = false;
            if (associazioni != null && associazioni.Count > 0)
            {
                VeicoloCliente vclient = associazioni.Where(vc => !vc.DataDismissione.HasValue).FirstOrDefault();
                if (vclient!=null && vclient.Cliente!=null &&
                    (!String.IsNullOrWhiteSpace(vclient.Cliente.PartitaIva) || !String.IsNullOrWhiteSpace(vclient.Cliente.CodiceFiscale)) &&
                    !String.IsNullOrWhiteSpace(vclient.Cliente.Indirizzo) &&
                    !String.IsNullOrWhiteSpace(vclient.Cliente.Comune))
                    return bRitorno = true;
            }
            return bRitorno;
        }

        /// <summary>
        /// With a contract, the message turns green with its expiry date only while the contract
        /// has not expired; an expired contract leaves the previous text. Without one, the first
        /// failing check picks the red message in this order: vehicle model, registration age,
        /// client data. If all pass, the text depends on whether creation is allowed or the limit
        /// is positive; when neither holds, the text is left as it was.
        /// </summary>
        private void LoadMsgAssistenzaStradale()
        {
            if (this.AssistenzaStradaleContract != null)
            {
                if (AssistenzaStradaleContract.DtScadenza >= DateTime.Today)
                {
                    this.bdAssistenzaStradaleColor = "Green";
                    this.bdAssistenzaStradale = LocRM.GetString("Msg_Assistenza_Stradale_Attiva") + " -  Data Scadenza: " + AssistenzaStradaleContract.DtScadenza.ToString("dd-MM-yyyy");
                }
            }
            else
            {
                if (!this.CheckDatiVeicolo())
                {
                    this.bdAssistenzaStradaleColor = "Red";
                    this.bdAssistenzaStradale = LocRM.GetString("Msg_Check_Class_Veicolo")
                                                            .Replace("|", Environment.NewLine);
                }
                else if (!this.CheckDataImmatric())
                {
                    this.bdAssistenzaStradaleColor = "Red";
                    this.bdAssistenzaStradale = LocRM.GetString("Msg_Check_Data_Immatric")
                                                            .Replace("|", Environment.NewLine);
                }
                else if (!this.CheckDatiCliente())
                {
                    this.bdAssistenzaStradaleColor = "Red";
                    this.bdAssistenzaStradale = LocRM.GetString("Msg_Assistenza_Stradale_Info")
                                                            .Replace("|", Environment.NewLine);
                }
                else if (this.canCreateContract)
                {
                    this.bdAssistenzaStradaleColor = "Blue";
                    this.bdAssistenzaStradale = LocRM.GetString("Msg_Assistenza_Stradale");
                }
                else if (this.limitContracts > 0)
                {
                    this.bdAssistenzaStradaleColor = "Red";
                    this.bdAssistenzaStradale = LocRM.GetString("Msg_Massimo_Numero_Contracts");
                }
            }
        }

        /// <summary>
        /// Order matters: the mandatory-fields info is loaded before the texts, and the
        /// notifications go out last so the view reads the new values.
        /// </summary>
        private void RefreshAssistenzaStradale()
        {
            this.CheckDatiObbligatoriForAssistStradale();

            LoadTxtButtonAssistenzaStradale();
            
            LoadMsgAssistenzaStradale();

            //change state property view
            PropertyChangeAssistenzaStradale();
        }

        /// <summary>
        /// The contract property and the visibility flags raise no notifications of their own, so
        /// this method announces them together.
        /// </summary>
        private void PropertyChangeAssistenzaStradale()
        {
            this.OnPropertyChanged("IsVisibleAssistenzaStradale");
            this.OnPropertyChanged("IsVisibleMsgAssistenzaStradale");
            this.OnPropertyChanged("IsVisibilityBtnInfo");
            this.OnPropertyChanged("bdAssistenzaStradaleColor");
            this.OnPropertyChanged("bdInfoAssistenzaStradale");
            this.OnPropertyChanged("bdTextButtonAssistStradale");
        }

        private void LoadTxtButtonAssistenzaStradale()
        {
            if (this.AssistenzaStradaleContract != null)
            {
                bdTextButtonAssistStradale = LocRM.GetString("BtnPrintAssistenzaStradale");

            }
            else
            {
                bdTextButtonAssistStradale = LocRM.GetString("BtnAttivaAssistenzaStradale");

            }
        }

        #region CE

        /// <summary>
        /// Aggiornamento veicolo da struttura motorizzazione civile
        /// </summary>
        private void SearchFromCEbyTargaOperation()
        {
            // Starts a user plate search: the local store is asked first, and a miss raises
            // OnGetVeicoloNotFound, which falls back to CE.
            IsBusy = true;
            isCeTargaSearch = true;
            hasAskedRevisioneExpired = false;
            if (!String.IsNullOrEmpty(bdTarga))
            {
                bdTarga = bdTarga.Replace(" ", "");
            }
            _veicoloModel.GetVeicoloByTargaAsync(bdTarga);
        }

        /// <summary>
        /// Clears the search flag before the CE query so the association callback no longer asks
        /// the classification question.
        /// </summary>
        private void _veicoloModel_OnGetVeicoloNotFound(object sender, EventArgs e)
        {
            isCeTargaSearch = false;
            _CEModel.GetInfobyTarga(bdTarga);
        }

        private void _CEModel_OnGetInfobyTargaCompleted(object sender, TargainfoEventArgs ae)
        {
            // The same CE event serves both the full search and the revision refresh; the flag set
            // by AggiornaRevisioneOperation picks the handler.
            if (isUpdateRevisionSearch)
            {
                Dispatcher.BeginInvoke(new HandlerTargainfoComplete(OnGetInfobyTargaForRevisionCompleted), DispatcherPriority.Send,new Object[] { ae });
            }
            else
            {
                Dispatcher.BeginInvoke(new HandlerTargainfoComplete(OnGetInfobyTargaCompleted), DispatcherPriority.Send, new Object[] { ae });
            }
        }

        /// <summary>
        /// Status "0" means CE identified the vehicle: the model selector is filled and CE values
        /// overwrite registration, revision and chassis, with DateTime.MinValue meaning no date.
        /// Any other status copies only the non-empty values and shows a message built from the
        /// info and the vehicle.
        /// </summary>
        private void OnGetInfobyTargaCompleted(TargainfoEventArgs e)
        {
            try
            {
                this.IsBusy = false;

                CEInfoTarga info = e.Info;
                if (info.Status == "0")
                {
                    _modelloViewModel.SetFromCEInfo(info);
                    if (info.Immatricolazione != DateTime.MinValue)
                    {
                        bdImmatrAnno = info.AnnoImmatricolazione;
                        bdImmatrMese = info.MeseImmatricolazione;
                    }

                    if (info.DataUltimaRevisione != DateTime.MinValue)
                    {
                        bdRevisioneAnno = info.AnnoUltimaRevisione;
                        bdRevisioneMese = info.MeseUltimaRevisione;
                    }

                    bdNumTelaio = info.Telaio;
                    // Warns at most once per search, and only when the vehicle has a registration
                    // year.
                    if (!hasAskedRevisioneExpired && this.VeicoloAttivo != null && VeicoloAttivo.RevisioneExpired && VeicoloAttivo.AnnoImmatricolazione != 0)
                    {
                        hasAskedRevisioneExpired = true;
                        ShowMessage(LocRM.GetString("CeTargaRevisionExpired"), LocRM.GetString("CeTargaRevisionExpiredAdvise"),
                                 MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
                else
                {
                    if (info.Immatricolazione != DateTime.MinValue)
                    {
                        bdImmatrAnno = info.AnnoImmatricolazione;
                        bdImmatrMese = info.MeseImmatricolazione;
                    }

                    if (info.DataUltimaRevisione != DateTime.MinValue)
                    {
                        bdRevisioneAnno = info.AnnoUltimaRevisione;
                        bdRevisioneMese = info.MeseUltimaRevisione;
                    }

                    if (!string.IsNullOrWhiteSpace(info.Telaio)) bdNumTelaio = info.Telaio;
                    if (!string.IsNullOrWhiteSpace(info.CodiceMotore))
                    {
                        // The engine code goes both into CodiceMotore and into the free-text
                        // AltroMotore field.
                        this.VeicoloAttivo.CodiceMotore = info.CodiceMotore;
                        this.VeicoloAttivo.AltroMotore = info.CodiceMotore;
                    }
                    string message = Util.composeGetInfoByTargaMessage(info, this.VeicoloAttivo);
                    DialogService.Show(LocRM.GetString("CeTargaNotFound"), message,
                                          MessageBoxButton.OK, MessageBoxImage.Exclamation, result =>
                                          {
                                          });
                }
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Add(this, ex);
            }
        }

        /// <summary>
        /// Updates only the revision month and year, clears the routing flag, and warns when the
        /// vehicle's revision is still expired afterwards.
        /// </summary>
        private void OnGetInfobyTargaForRevisionCompleted(TargainfoEventArgs e)
        {
            try
            {
                this.IsBusy = false;
                this.isUpdateRevisionSearch = false;
                CEInfoTarga info = e.Info;
                
                if (info.DataUltimaRevisione != DateTime.MinValue)
                {
                    bdRevisioneAnno = info.AnnoUltimaRevisione;
                    bdRevisioneMese = info.MeseUltimaRevisione;
                }
                if (this.VeicoloAttivo != null && VeicoloAttivo.RevisioneExpired && VeicoloAttivo.AnnoImmatricolazione != 0)
                {
                    ShowMessage(LocRM.GetString("CeTargaRevisionExpired"), LocRM.GetString("CeTargaRevisionExpiredAdvise"),
                             MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
             

            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Add(this, ex);
            }
        }

        private void AggiornaRevisioneOperation(object param)
        {
            this.IsBusy = true;
            this.isUpdateRevisionSearch = true;
            // Incrementing the counter disables the command through CanAggiornaRevisione, so each
            // instance asks CE for a revision update once.
            this.countRevisionSearch++;
            _CEModel.GetInfobyTarga(bdTarga);
        }

        /// <summary>
        /// The road assistance model passes its result as sender rather than in the event args; a
        /// sender of another type leaves the field unchanged, but the counter is still decremented.
        /// </summary>
        private void _assistenzaStradaleModel_OnEndCanCreateContractCompleted(object sender, StringEventArgs sea)
        {
            if (sender is bool) this.canCreateContract = (bool)sender;
            CheckInitCompleted();
        }

        private void _assistenzaStradaleModel_OnEndGetLimitOfContractsCompleted(object sender, StringEventArgs sea)
        {
            if (sender is int) this.limitContracts = (int)sender;
            CheckInitCompleted();
        }
        private void _assistenzaStradaleModel_OnEndGetContractCompleted(object sender, StringEventArgs sea)
        {
            if (sender is AssistenzaStradaleContract) this.AssistenzaStradaleContract = (AssistenzaStradaleContract)sender;
            CheckInitCompleted();
        }

        /// <summary>
        /// Interlocked.Decrement makes only the call that takes semaforo to zero run the final
        /// step, so commands, busy state and tracking are restored once after all expected answers.
        /// For example, with semaforo at 3, the third callback triggers it.
        /// </summary>
        protected override void CheckInitCompleted()
        {
            if (System.Threading.Interlocked.Decrement(ref semaforo) == 0)
            {
                RefreshViewModelCommandsConditioned();
                IsBusy = false;
                AttachNotifySelectedObject();
                // The tab header is rebuilt only when it does not yet contain the trimmed plate.
                if (State != ViewModelState.New && veicoloAttivo != null && LabelHeaderTabItem != null && !LabelHeaderTabItem.Contains(veicoloAttivo.Targa.Trim()))
                    RefreshHeaderTabItemUC();
            }
        }

        #endregion

        #region SAVE - FILTRA RECORD - DELETE RECORD

        public void SaveRecord()
        {
            // Change tracking is paused during the save so writing the id and version back does
            // not mark the record as changed; each exit path turns it back on unless the control
            // closes.
            DettachNotifySelectedObject();

            // A vehicle cannot be saved without a selected version whose IdVersione is positive.
            if (ModelloViewModel == null || ModelloViewModel.bdVersioneSel == null || ModelloViewModel.bdVersioneSel.IdVersione <= 0)
            {
                Dialogs.ShowMessage(LocRM.GetString("alert"), LocRM.GetString("ERR_UC_VEICOLI_NODATA"),
                                 MessageBoxButton.OK, MessageBoxImage.Exclamation);
                AttachNotifySelectedObject();
                return;
            }
            // CheckData(false) includes the duplicate-plate lookup, so a plate held by another
            // vehicle stops the save.
            if (CheckData(false))
            {
                if (State == ViewModelState.New)
                {
                    // InsertRecord returns the new id, which is stored on the vehicle before the
                    // state moves to Selected.
                    int id = _veicoloModel.InsertRecord(VeicoloAttivo);
                    VeicoloAttivo.Id = id;
                    if (ModelloViewModel != null)
                        VeicoloAttivo.Versione = ModelloViewModel.bdVersioneSel;
                    State = ViewModelState.Selected;
                    IsChanged = false;
                    if (fromAnagrafica)
                    {
                        CloseUserControl(new Dictionary<String, Object> { { REF_VEICOLO, VeicoloAttivo } });
                    }
                }
                else if (State == ViewModelState.Selected)
                {
                    if (ModelloViewModel != null)
                        VeicoloAttivo.Versione = ModelloViewModel.bdVersioneSel;
                    _veicoloModel.UpdateRecord(VeicoloAttivo);
                    IsChanged = false;
                }
                // A caller waiting on this screen gets the saved vehicle back under REF_VEICOLO
                // and the control closes.
                if (CallerState == ViewModelState.Wait)
                {
                    CloseUserControl(
                        new Dictionary<String, Object> { { REF_VEICOLO, VeicoloAttivo } });
                }
                else
                {

                    AttachNotifySelectedObject();
                }
               
                RefreshViewModelCommandsConditioned();
                if (veicoloAttivo != null && LabelHeaderTabItem != null && !LabelHeaderTabItem.Contains(veicoloAttivo.Targa.Trim())) RefreshHeaderTabItemUC();
            }
        }

        /// <summary>
        /// Opens the vehicle list in another tab and closes this screen.
        /// </summary>
        public void FiltraRecord()
        {
            IsBusy = true;
            OpenIUserControlByClassNameWithParamInAnotherTab(
                            new IUserControlParamEventArgs(typeof(UCVeicoliElenco).FullName, null, ViewModelState.None, ViewModelState.None, null));
            IsBusy = false;
            CloseUserControl();

        }

        public void DeleteRecord()
        {
            // Only a stored vehicle can be deleted; a negative result from the store is an error
            // code shown as a message, and success closes the screen.
            if (VeicoloAttivo.Id > 0)
            {
                try
                {
                    DialogService.Show(LocRM.GetString("Elimina"), LocRM.GetString("ERR_UC_CONFIRM_DELETE"),
                          MessageBoxButton.YesNo, MessageBoxImage.Question, result =>
                          {
                              if (result.Equals(MessageBoxResult.Yes))
                              {
                                  int id = _veicoloModel.DeleteRecord(VeicoloAttivo.Id);
                                  if (id < 0) ShowMessage(LocRM.GetString(Utils.GetErrorMessage(id)).Replace("|", Environment.NewLine),
                                                                    MessageBoxButton.OK, MessageBoxImage.Hand);
                                  else
                                  {
                                      CloseUserControl();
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

        #endregion

        #region Tasti Right bool

        public bool CanSearchCE
        {
            get { return IsBusy == false && !string.IsNullOrWhiteSpace(bdTarga); }
        }


        public bool CanSearch
        {
            // Searching is off when this screen was opened by a caller in Wait or Reload state.
            get { return CallerState.Equals(ViewModelState.Wait) == false && CallerState.Equals(ViewModelState.Reload) == false; }
        }

        public override bool CanDelete
        {
            get { return base.CanDelete && VeicoloAttivo.Id > 0; }
        }

        public override bool CanSave
        {
            // This getter also updates bdAggiungiAnagEnabled from whether the vehicle is stored,
            // each time the save command is evaluated.
            get { bdAggiungiAnagEnabled = VeicoloAttivo.Id > 0; return base.CanSave; }
        }

        private bool CanStampaAssistenzaStradale
        {
            // Printing needs a stored vehicle with at least one association and the contract
            // checks from CheckDatiForAssistStradale.
            get { return !IsBusy && VeicoloAttivo != null && VeicoloAttivo.Id > 0 &&
                associazioni != null && associazioni.Count > 0 && this.CheckDatiForAssistStradale(); }
        }

        private bool CanAggiornaRevisione
        {
            get { return !IsBusy && VeicoloAttivo != null && VeicoloAttivo.Id > 0 && 
                                    veicoloAttivo.RevisioneExpired && countRevisionSearch<1; }
        }

        public bool IsVisibleAssistenzaStradale
        {
            // Visible only with a positive contract limit and when
            // CheckDatiObbligatoriForAssistStradale returns true; reading it also reloads the info
            // text as a side effect.
            get { return limitContracts > 0 && this.CheckDatiObbligatoriForAssistStradale();  }
        }

        public bool IsVisibleMsgAssistenzaStradale
        {
            get { return this.canCreateContract || this.assistenzaStradaleContract != null; }
        }

        public bool IsVisibilityBtnInfo
        {
            get {
                // The info button appears when a contract could be created but the client data
                // required for it is incomplete.
                return !this.CheckDatiCliente() && this.canCreateContract && this.limitContracts > 0;
            }
        }

        public void GetContract()
        {
            // Asks for a contract with an empty plate; the answer arrives through the same
            // callback as the plate lookup and also decrements semaforo.
            _assistenzaStradaleModel.GetContract("");
        }
        #endregion

        #region Property  AssistenzaStradale

        public AssistenzaStradaleContract AssistenzaStradaleContract
        {
            get { return this.assistenzaStradaleContract; }
            // No change notification is raised here; views learn of a new contract through
            // PropertyChangeAssistenzaStradale.
            set
            {
                this.assistenzaStradaleContract = value;
            }
        }
        #endregion
    }
}
