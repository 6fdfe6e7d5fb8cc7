/*
 * Drives a spare-parts selection screen for one vehicle version. The version comes from the input
 * arguments, from the embedded model component, or from a plate lookup. Categories and parts for
 * that version are then fetched asynchronously and shown as a category tree and a part list
 * filtered from a cached full list. Ticking parts builds a selected set, and Ok either returns
 * that set to a waiting caller after writing labour times into each part, or just closes. The
 * usual order is LoadDataFromInput, Init, the component's EndInitEvent, UpdateGUI,
 * EndUpdateGuiEvent, LoadDataFromWeb, and finally the two completion handlers. Model callbacks are
 * moved onto the dispatcher before they touch bound state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Utilities;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.View;
using DataGridFilterLibrary.Querying;
using SHDocVw;
using System.Windows.Threading;
using System.Threading;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Classe che incapsula il model della UC ricambi
    /// </summary>
    public partial class UCRicambiViewModel : UserControlAbstractViewModel
    {
        #region Dichiarazioni

        /// <summary>
        /// Code returned by GetModuleCode.
        /// </summary>
        public const string MODULE_CODE = "mnuRicambi";
        /// <summary>
        /// Key under which the selected parts list goes back to a waiting caller;
        /// OkOperationThreadSafe writes the same text as a literal, so the two must change
        /// together.
        /// </summary>
        public const string REF_ARTICOLI_SELECTED = "artSelezionati";
        /// <summary>
        /// Input key for the starting version; the same key carries the version back in the result,
        /// but only when its catalog code is "W".
        /// </summary>
        public const string REF_VERSIONE_SELECTED = "versioneSelezionata";
        /// <summary>
        /// Input key whose AccountProfile value turns the RH catalog on when it equals RH; without
        /// it the session profile decides.
        /// </summary>
        public const string REF_PROFILE_SELECTED = "profileSelezionato";
        /// <summary>
        /// Input key for a plate string; when present it fills bdTarga and sets OkToSearchCE to
        /// false.
        /// </summary>
        public const string REF_TARGA = "targa";

        private ObreTo.Model.RicambiModel _ricambiModel;

        private ObreTo.Model.CEModel _CEModel;

        private AutoDataModel _autoDataModel;

        private string _targa;
        private string _CT;
        private string _OE;
        private string _CP;
        private bool _okToSearchCE;
        /// <summary>
        /// Version whose parts are loaded; read by the component end events, by Ok and by the
        /// result builder.
        /// </summary>
        private Versione versioneSelected;

        private ModelloComponentViewModel _modelloViewModel;

        private QueryController queryControllerArticoli;
        private List<Categoria> categorie;
        private Categoria categoriaSelezionata;
        /// <summary>
        /// Parts currently shown, always a subset of allArticoliPerModello chosen by
        /// categoriaSelezionata.
        /// </summary>
        private ObservableCollection<Articolo> articoli;
        /// <summary>
        /// Parts the user ticked; kept apart from Articoli so a selection survives a change of
        /// category.
        /// </summary>
        private ObservableCollection<Articolo> articoliSelezionati;
        private Articolo articoloSelezionato;
        /// <summary>
        /// Full parts list from the last parts response; category filtering reads from here, so
        /// switching category sends no new request.
        /// </summary>
        private List<Articolo> allArticoliPerModello
        {
            get; set;
        }
        
        /// <summary>
        /// Backing delegate of CancelEditingModeEvent; QueryControllerArticoli_FilteringStarted
        /// invokes it directly.
        /// </summary>
        private EventHandler cancelEditingModeEvent;

        /// <summary>
        /// Notifica al chiamante che è stata editata la query
        /// </summary>
        public event EventHandler CancelEditingModeEvent
        {
            // Adds a handler without a lock: it combines the handler with the current delegate and
            // swaps it in with CompareExchange, retrying if another thread changed the field in
            // between.
            add
            {
                EventHandler previous, current;
                current = cancelEditingModeEvent;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)System.Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref cancelEditingModeEvent, combined, previous);
                } while ((object)current != (object)previous);
            } remove
            {
                // Removal follows the same compare-and-swap retry loop as add, using
                // Delegate.Remove.
                EventHandler previous, current;
                current = cancelEditingModeEvent;
                do
                {
                    previous = current;
                    EventHandler reduced = (EventHandler)System.Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref cancelEditingModeEvent, reduced, previous);
                } while ((object)current != (object)previous);
            }
        }
        /// <summary>
        /// Catalog profile sent with the parts request and with the catalog browse calls; the
        /// IsCatalogRHSelected setter recomputes it.
        /// </summary>
        private AccountProfile accountProfile;
        private bool isCatalogRHSelected;
        /// <summary>
        /// Cleared and unregistered from InternetExplorerManager by releaseIEAndUnlock.
        /// </summary>
        private InternetExplorer ie;

        /// <summary>
        /// Raised just before a catalog address is opened.
        /// </summary>
        public event EventHandler LockApplication;

        /// <summary>
        /// Raised by releaseIEAndUnlock, including when opening a catalog address fails.
        /// </summary>
        public event EventHandler UnlockApplication;

        #endregion Dichiarazioni propietà

        #region Costruttore

        /// <summary>
        /// Constructor
        /// </summary>
        public UCRicambiViewModel()
        {
            // Starting with true shows the code fields and allows the CE commands, while CanSave
            // stays false until this flag turns false.
            OkToSearchCE = true;
            // Model callbacks are wired here before any command can start a request.
            InitModels();

            // Each command pairs an action with a can-execute predicate; the predicates are
            // re-evaluated through RefreshViewModelCommandsConditioned.
            BrowseCEFreeCommand = new DelegateCommand(o => BrowseCEFreeOperation(), o => CanBrowseCEFree);
            BrowseCEbyTargaCommand = new DelegateCommand(o => SearchFromCEbyTargaOperation(), o => CanSearchCE);
            BrowseWebcatCommand = new DelegateCommand(o => BrowseWebcatOperation(), o => CanBrowseWebcat);
            BrowseCECommand = new DelegateCommand(o => BrowseCEOperation(), o => CanBrowseCE);
            // Tree node, row check and row double-click all use CanChangeCategory, so they are
            // blocked while IsBusy is true.
            SelectedTreeNodeCommand = new DelegateCommand((param) => SelectedTreeNodeOperation(param), o => CanChangeCategory);
            CheckedRowCommand = new DelegateCommand((param) => CheckedRowOperation(param), o => CanChangeCategory);
            DoubleClickRowCommand = new DelegateCommand((param) => DoubleClickRowOperation(param), o => CanChangeCategory);
            OkCommand = new ObreTo.Command.DelegateCommand(o => OkOperation(), o => CanSave);
            // Truck profiles start on the RH catalog; otherwise the flag is true only for an RH
            // session. The setter then stores CatalogSelected into accountProfile, so a non-truck
            // CA session gives false and CA.
            IsCatalogRHSelected = IsTruckProfile || Session.Instance.AccountProfileEnum == AccountProfile.RH;
        }

        #endregion Costruttore

        #region Creazione modelli

        /// <summary>
        /// Inizializza i modelli utilizzati dalla UC 
        /// </summary>
        public override void InitModels()
        {
            // Plate-lookup and catalog-ready callbacks are attached before any request can be
            // made.
            _CEModel = new CEModel();
            _CEModel.OnGetInfobyTargaCompleted += new CEModel.TargainfoEventHandler(_CEModel_OnGetInfobyTargaCompleted);
            _CEModel.OnBrowseCatalogReady += new CEModel.BrowseCatalogEventHandler(_CEModel_OnBrowseCatalogReady);

            _ricambiModel = new RicambiModel();
            // Categories and parts arrive through separate callbacks; each one ends by calling
            // CheckInitCompleted.
            _ricambiModel.OnGetCategorieCompleted += new ObreTo.Model.RicambiModel.CategorieEventHandler(_ricambiModel_OnGetCategorieCompleted);
            _ricambiModel.OnGetArticoliCompleted += new ObreTo.Model.RicambiModel.ArticoliEventHandler(_ricambiModel_OnGetArticoliCompleted);

            _autoDataModel = new AutoDataModel();
            // Labour-time results continue the Ok flow in OnTempiDiSostituzioneValorizzati.
            _autoDataModel.OnEndGetTempiCompleted += new EventHandler(OnTempiDiSostituzioneValorizzati);

            // aggiungo la lista dei modelli alla lista, cosi da gestire automaticamente la chiusura
            AddBaseModel(_CEModel);
            // Registering the models with the base class lets it handle their closing.
            AddBaseModel(_ricambiModel);
            AddBaseModel(_autoDataModel);

            // verifico la creazione di tutti i modelli che ho richiesto
            base.InitModels();
        }

        /// <summary>
        /// Aggiorna i comandi sulla base delle condizioni
        /// </summary>
        protected override void RefreshViewModelCommandsConditioned()
        {
            // Re-evaluates the predicate of each of the seven browse and row commands after a
            // change in busy state or selection.
            RaiseCanExecuteForCommand(BrowseCEFreeCommand);
            RaiseCanExecuteForCommand(BrowseCEbyTargaCommand);
            RaiseCanExecuteForCommand(BrowseWebcatCommand);
            RaiseCanExecuteForCommand(BrowseCECommand);
            RaiseCanExecuteForCommand(SelectedTreeNodeCommand);
            RaiseCanExecuteForCommand(CheckedRowCommand);
            RaiseCanExecuteForCommand(DoubleClickRowCommand);
        }

        /// <summary>
        /// Aggiorna i comandi, indipendentemente dalle condizioni
        /// </summary>
        protected override void RefreshViewModelCommandsUnConditioned()
        {
        }

        #endregion Creazione modelli

        /// <summary>
        /// Embedded version-picker component; its end-of-init and end-of-update events drive the
        /// loading sequence.
        /// </summary>
        public ModelloComponentViewModel ModelloViewModel
        {
            get { return _modelloViewModel; }
            set 
            {
                // The old component's events are detached and the component is removed before the
                // swap, so it can no longer reach this view model.
                if (_modelloViewModel != null)
                {
                    this.RemoveComponent(_modelloViewModel);
                    _modelloViewModel.EndUpdateGuiEvent -= _modelloViewModel_EndUpdateGuiEvent;
                    _modelloViewModel.EndInitEvent -= _modelloViewModel_EndInitEvent;
                }
                _modelloViewModel = value;
                this.OnPropertyChanged("ModelloViewModel");
                if (_modelloViewModel != null)
                {
                    // PropertyChanged is not hooked here; AttachModelloOnPropertyChanged does that
                    // once init or update has ended.
                    _modelloViewModel.EndUpdateGuiEvent += _modelloViewModel_EndUpdateGuiEvent;
                    _modelloViewModel.EndInitEvent += _modelloViewModel_EndInitEvent;
                    this.AddComponent(_modelloViewModel);
                }
            }
        }

        /// <summary>
        /// Listens to the component's busy and selection changes; called only after init or update
        /// ends, so changes made during setup don't clear the lists.
        /// </summary>
        private void AttachModelloOnPropertyChanged()
        {
            if (_modelloViewModel != null)
            {
                _modelloViewModel.PropertyChanged += _modelloViewModel_PropertyChanged;
            }

        }

        private void DettachModelloOnPropertyChanged()
        {
            if (_modelloViewModel != null)
            {
                _modelloViewModel.PropertyChanged -= _modelloViewModel_PropertyChanged;
            }
        }

        /// <summary>
        /// Runs after the component has shown the selected version. It expects versioneSelected to
        /// be set. An empty or "E" catalog code asks the user about coding the vehicle; any other
        /// code loads categories and parts.
        /// </summary>
        void _modelloViewModel_EndUpdateGuiEvent(object sender, EventArgs e)
        {
            AttachModelloOnPropertyChanged();
            if (string.IsNullOrEmpty(versioneSelected.CatalogCode) || versioneSelected.CatalogCode.Equals("E")) // Eurocat o non codificato
            {
                // The "|" separators in the localized message become line breaks.
                DialogService.Show(LocRM.GetString("alert"), 
                                   LocRM.GetString("MsgCodificaVersion").Replace("|", Environment.NewLine),
                                   MessageBoxButton.YesNo, MessageBoxImage.Question, result =>
                                   {
                                       if (result.Equals(MessageBoxResult.Yes))
                                       {
                                           // Yes opens the vehicle coding control and hands it the
                                           // version under the key EurocatVersion.
                                           InstanceIUserControlByClassNameWithParam(typeof(UCCodificaVeicoli).FullName,
                                               new Dictionary<string, object>() { { "EurocatVersion", versioneSelected } },
                                               ViewModelState.CloseOnCallback,
                                               ViewModelState.Filtered);
                                       }
                                       else
                                       {
                                           // No closes this control with no result.
                                           CloseUserControl(null);
                                       }
                                   });
            }
            else
            {
                LoadDataFromWeb();
            }
        }

        /// <summary>
        /// In Filtered state with a known version, the version is pushed into the component as
        /// modelloSelezionato and UpdateGUI is called; its end event then continues the loading.
        /// Otherwise busy is cleared and the component's changes are followed.
        /// </summary>
        void _modelloViewModel_EndInitEvent(object sender, EventArgs e)
        {
            if (State == ViewModelState.Filtered && 
                versioneSelected != null)
            {
                _modelloViewModel.InputArguments = new Dictionary<string, object>() { { "modelloSelezionato", versioneSelected } };
                _modelloViewModel.UpdateGUI();
            }
            else {
                IsBusy = false;
                AttachModelloOnPropertyChanged();
            }
        }

        /// <summary>
        /// Filter controller for the parts grid; the setter moves the FilteringFinished
        /// subscription from the old controller to the new one.
        /// </summary>
        public QueryController QueryControllerArticoli
        {
            get { return queryControllerArticoli; }
            set
            {
                if (queryControllerArticoli != null)
                    queryControllerArticoli.FilteringFinished -= BaseFilteringFinished;
                queryControllerArticoli = value;
                if (queryControllerArticoli != null)
                    queryControllerArticoli.FilteringFinished += BaseFilteringFinished;
                this.OnPropertyChanged("QueryControllerArticoli");
            }
        }

        #region button

        /// <summary>
        /// Da chiamare alla chiusura della UC
        /// </summary>
        public override void Close()
        {
            // Unhooks everything attached by Init, the parts callback and the component before the
            // base class closes.
            if (QueryControllerArticoli != null)
            {
                QueryControllerArticoli.FilteringStarted -= QueryControllerArticoli_FilteringStarted;
                // ColumnFilterData can be null, so its event is detached only when it exists.
                if (QueryControllerArticoli.ColumnFilterData != null)
                {
                    QueryControllerArticoli.ColumnFilterData.FilterChangedEvent -=QueryControllerArticoli_FilteringStarted;
                }
                QueryControllerArticoli.FilteringFinished -= BaseFilteringFinished;
             }
            // The last tracked part still holds a subscription to this view model.
            if (articoloSelezionato != null)
            {
                articoloSelezionato.PropertyChanged -= articoloSelezionato_PropertyChanged;
            }
            if (_modelloViewModel != null)
            {
                DettachModelloOnPropertyChanged();
                _modelloViewModel.EndUpdateGuiEvent -= _modelloViewModel_EndUpdateGuiEvent;
                _modelloViewModel.EndInitEvent -= _modelloViewModel_EndInitEvent;
                _modelloViewModel.Close();
            }
            base.Close();
        }

        /// <summary>
        /// Detaches the categories, parts, plate and labour-time callbacks attached in InitModels
        /// before the base class destroys the models.
        /// </summary>
        public override void DestroyModels()
        {
            _ricambiModel.OnGetCategorieCompleted -= _ricambiModel_OnGetCategorieCompleted;
            _ricambiModel.OnGetArticoliCompleted -= _ricambiModel_OnGetArticoliCompleted;
            _CEModel.OnGetInfobyTargaCompleted -= _CEModel_OnGetInfobyTargaCompleted;
            _autoDataModel.OnEndGetTempiCompleted -= OnTempiDiSostituzioneValorizzati;
            base.DestroyModels();
        }

        /// <summary>
        /// Mirrors the component's busy state. When bdVersioneSel changes and nothing is selected,
        /// the parts, selection and categories are cleared; commands are refreshed after a
        /// bdVersioneSel change in either case.
        /// </summary>
        void _modelloViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e == null) return;
            if (e.PropertyName.Equals("IsBusy"))
            {
                this.IsBusy = _modelloViewModel.IsBusy;
            }
            else if (e.PropertyName.Equals("bdVersioneSel"))
            {
                if (!_modelloViewModel.IsSelectedObject)
                {
                    this.Articoli = null;
                    this.ArticoliSelezionati = null;
                    this.Categorie = null;
                    // The field is cleared directly, with no change notification.
                    this.categoriaSelezionata = null;
                }
                this.RefreshViewModelCommands();
            }
        }


        #endregion button

        #region Load
        /// <summary>
        /// Starts the categories and parts requests together; they may complete in either order.
        /// </summary>
        private void LoadDataFromWeb()
        {
            IsBusy = true;
            // Set to 2, one for each request started below, before either of them can complete.
            semaforo = 2;
            // Categories depend only on the version type.
            _ricambiModel.GetCategorieAsync(_modelloViewModel.bdVersioneSel.Tipo);
            _ricambiModel.GetArticoliAsync(
                _modelloViewModel.bdVersioneSel.IdMarca,
                _modelloViewModel.bdVersioneSel.IdModello,
                _modelloViewModel.bdVersioneSel.IdVersione,
                _modelloViewModel.bdVersioneSel.CatalogCode ?? "E",
                accountProfile
                );
        }

        #endregion Load

        #region Ok
        /// <summary>
        /// With a waiting caller and a known version, labour times are requested for the selected
        /// parts' IdPar values and the flow goes on in OkOperationThreadSafe. Otherwise the control
        /// closes with no result. CanSave guarantees ArticoliSelezionati is not empty when this
        /// runs through OkCommand.
        /// </summary>
        private void OkOperation()
        {
            if (CallerState == ViewModelState.Wait && 
                versioneSelected != null)
            {
                IsBusy = true;
                _autoDataModel.GetTempi(versioneSelected, ArticoliSelezionati.Select(a => a.IdPar).ToArray());
            }
            else
            {
                CloseUserControl(null);
            }
        }


        /// <summary>
        /// The labour-time callback is moved onto the dispatcher at Send priority, keeping the
        /// original sender and args.
        /// </summary>
        private void OnTempiDiSostituzioneValorizzati(object sender, EventArgs e)
        {
            Dispatcher.BeginInvoke(new EventHandler(OkOperationThreadSafe), DispatcherPriority.Send, new object[] { sender, e });
        }

        /// <summary>
        /// The labour times arrive as the sender, a map from numeric part id to time. For example,
        /// {1234: 0.5} sets TempoManodopera to 0.5 on a selected part whose IdPar is "1234".
        /// </summary>
        private void OkOperationThreadSafe(object sender, EventArgs e)
        {
            Dictionary<string, object> result = null;
            Dictionary<int, double> response = sender as Dictionary<int, double>;
            if (response != null && response.Count > 0) 
            {
                // Parts with an empty IdPar or with no matching key keep their current time; a
                // non-numeric IdPar makes Convert.ToInt32 throw.
                System.Collections.Generic.IEnumerable<Articolo> articoli = ArticoliSelezionati.Where(a => !string.IsNullOrEmpty(a.IdPar) && response.ContainsKey(Convert.ToInt32(a.IdPar)));
                foreach (Articolo articolo in articoli)
                {
                    articolo.TempoManodopera = response[Convert.ToInt32(articolo.IdPar)];
                }
            }
            // A result is built only for a waiting caller; otherwise CloseUserControl gets null.
            if (CallerState == ViewModelState.Wait)
            {
                result = new Dictionary<string, object>() { { "artSelezionati", ArticoliSelezionati.ToList() } };
                if (versioneSelected!=null && "W".Equals(versioneSelected.CatalogCode))
                {
                    result.Add(REF_VERSIONE_SELECTED, versioneSelected);
                }
            }
            // Busy is cleared before closing so the base state is not left busy.
            IsBusy = false;
            CloseUserControl(result);        
        }

        /// <summary>
        /// Abilita o meno la possibilità di cliccare su ok
        /// </summary>
        public override bool CanSave
        {
            // Ok needs at least one selected part and OkToSearchCE set to false.
            get { return ArticoliSelezionati != null && ArticoliSelezionati.Count > 0 && !OkToSearchCE; }
        }

        #endregion Ok

        #region Articoli

        /// <summary>
        /// Ri-costruisce la lista degli articoli se viene aggiunto/rimosso un articolo selezionato
        /// </summary>
        private void articoloSelezionato_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsSelected changes affect the selected list; other property changes are
            // ignored.
            if (e.PropertyName.Equals("IsSelected"))
            {
                updateArticoliSelezionati(articoloSelezionato);
            }
        }

        /// <summary>
        /// Caches the full parts list and shows it filtered by the current category.
        /// </summary>
        private void _ricambiModel_OnGetArticoliCompleted(object sender, ArticoliEventArgs ae)
        {
            // metto lo sgancio dell'evento perchè viene lanciato quando ri-popolo la lista
            if (QueryControllerArticoli != null && QueryControllerArticoli.ColumnFilterData != null)
            {
                // Detached so that refilling the grid does not raise CancelEditingModeEvent.
                QueryControllerArticoli.ColumnFilterData.FilterChangedEvent -=QueryControllerArticoli_FilteringStarted;
            }
            allArticoliPerModello = ae.Elenco;
            Articoli = getListaArticoliFiltered();
            // ri-aggancio l'evento per tornare a gestire il caso da editing query
            if (QueryControllerArticoli != null && QueryControllerArticoli.ColumnFilterData != null)
            {
                // Reattached so that later filter edits by the user raise it again.
                QueryControllerArticoli.ColumnFilterData.FilterChangedEvent += QueryControllerArticoli_FilteringStarted;
            }
            CheckInitCompleted();
        }


        #endregion Articoli

        /// <summary>
        /// Quando i dati che restituisce il web-service sono arrivati, viene popolat anche l'albero
        /// </summary>
        private void _ricambiModel_OnGetCategorieCompleted(object sender, CategorieEventArgs ae)
        {
            // Replaces the previous categories with a new list whose first entry is a synthetic
            // "all parts" item with an empty code. getListaArticoliFiltered treats a blank code as
            // no filter, so picking this item shows every part.
            categorie = new List<Categoria> { new Categoria { CatCodice="", CatDesc=ObreTo.Utilities.LocRM.GetString("AllRicambi") } };
            Categorie.AddRange(ae.Elenco);
            // Notified by hand, because the list was filled after the field was assigned and the
            // setter was bypassed.
            this.OnPropertyChanged("Categorie");
            CheckInitCompleted();
        }

        #region binding properties

        /// <summary>
        /// Compares CanSearchCE before and after the change and refreshes the plate command only
        /// when it flips. For example, going from empty to "AB" flips it from false to true.
        /// </summary>
        public string bdTarga
        {
            get { return _targa; }
            set
            {
                bool oldState = this.CanSearchCE;
                _targa = value;
                this.OnPropertyChanged("bdTarga");
                if (oldState != this.CanSearchCE)
                    RaiseCanExecuteForCommand(BrowseCEbyTargaCommand);
            }
        }
        public string bdCT
        {
            get { return _CT; }
            set { _CT = value; this.OnPropertyChanged("bdCT"); }
        }
        public string bdOE
        {
            get { return _OE; }
            set { _OE = value; this.OnPropertyChanged("bdOE"); }
        }
        public string bdCP
        {
            get { return _CP; }
            set { _CP = value; this.OnPropertyChanged("bdCP"); }
        }

        /// <summary>
        /// Also notifies OkToViewCodes, which is derived from this flag.
        /// </summary>
        public bool OkToSearchCE
        {
            get { return _okToSearchCE; }
            set
            {
                _okToSearchCE = value;
                OnPropertyChanged("OkToSearchCE");
                OnPropertyChanged("OkToViewCodes");
            }
        }

        public string VisibilityComboCatalogo
        {
            // The catalog combo appears only for truck profiles, matching the RH/CA choice made in
            // CatalogSelected.
            get { return IsTruckProfile ? "Visible" : "Collapsed"; }
        }


        /// <summary>
        /// Restituisce il valore da assegnare alla proprietà dei controlli che indica l'eventuale visibilità dei codici
        /// </summary>
        public string OkToViewCodes
        {
            // The code fields stay in the layout when hidden, because Hidden is used rather than
            // Collapsed.
            get { return OkToSearchCE ? "Visible" : "Hidden"; }
        }

        /// <summary>
        /// Restituisce il valore da assegnare alla proprietà del controllo BrowseWebcatCommand
        /// </summary>
        public string btnBrowseWebcat
        {
            get { return LocRM.GetString("btnBrowseWebcat"); }
        }

        /// <summary>
        /// Restituisce il valore da assegnare alla proprietà del controllo btnBrowseCE
        /// </summary>
        public string btnBrowseCE
        {
            get { return LocRM.GetString("btnBrowseCE"); }
        }

        public List<Categoria> Categorie
        {
            get { return categorie; }
            set
            {
                categorie = value;
                OnPropertyChanged("Categorie");
            }
        }

        public ObservableCollection<Articolo> Articoli
        {
            get
            {
                return articoli;
            }
            set
            {
                articoli = value;
                this.OnPropertyChanged("Articoli");
            }
        }

        public ObservableCollection<Articolo> ArticoliSelezionati
        {
            get
            {
                return articoliSelezionati;
            }
            set
            {
                articoliSelezionati = value;
                OnPropertyChanged("ArticoliSelezionati");
                OnPropertyChanged("rowSelected");
            }
        }

        public string rowSelected
        {
            get
            {
                // With 3 parts selected this gives the "articleSelected" text followed by " 3".
                if (articoliSelezionati != null
                    && this.ArticoliSelezionati.Count > 0)
                {
                    return LocRM.GetString("articleSelected") + " " + articoliSelezionati.Count.ToString();
                }
                else
                    return LocRM.GetString("noArticleSelected");
            }     
        }

        /// <summary>
        /// The setter raises no change notification; its side effect is recomputing accountProfile.
        /// </summary>
        public bool IsCatalogRHSelected
        {
            get
            {
                return isCatalogRHSelected;
            }
            set
            {
                isCatalogRHSelected = value;
                accountProfile = CatalogSelected;
            }
        }

        /// <summary>
        /// Truck profiles give RH or CA according to the flag; other profiles always give the
        /// session profile, whatever the flag says.
        /// </summary>
        private AccountProfile CatalogSelected
        {
            get
            {
                if (IsTruckProfile)
                {
                    return IsCatalogRHSelected ? AccountProfile.RH : AccountProfile.CA;
                }
                else
                    return Session.Instance.AccountProfileEnum;
            }
        }

        #endregion binding properties

        #region protected methods
       
        protected override void LoadDataFromInput()
        {
            // With no input there is nothing to load, and the control keeps its constructor state.
            if (InputArguments == null)
                return;

            // Webcat path: it closes when the version is null, uncoded or "E". Otherwise it runs
            // the end-of-init handler directly, without calling Init, and then sets the catalog
            // flag from the session.
            if (InputArguments.ContainsKey("WebcatVersion"))
            {
                versioneSelected = (Versione)InputArguments["WebcatVersion"];
                if (versioneSelected == null ||
                    string.IsNullOrEmpty(versioneSelected.CatalogCode) || 
                    versioneSelected.CatalogCode.Equals("E"))// Eurocat
                {
                    CloseUserControl(null);
                    return;
                }
                _modelloViewModel_EndInitEvent(this, EventArgs.Empty);
                IsCatalogRHSelected = Session.Instance.AccountProfileEnum == AccountProfile.RH;
            }
            else
            {
                // Each optional input is type-checked, so a missing or wrongly typed value is
                // simply ignored.
                if (InputArguments.ContainsKey(REF_VERSIONE_SELECTED) &&
                    InputArguments[REF_VERSIONE_SELECTED] is Versione)
                {
                    versioneSelected = (Versione)InputArguments[REF_VERSIONE_SELECTED];
                }
                if (InputArguments.ContainsKey(REF_TARGA) && InputArguments[REF_TARGA] is string)
                {
                    this.bdTarga = (string)InputArguments[REF_TARGA];
                    // A supplied plate hides the code fields, disables the CE commands and makes
                    // Ok possible.
                    this.OkToSearchCE = false;
                }
                if (InputArguments.ContainsKey(REF_PROFILE_SELECTED) &&
                    InputArguments[REF_PROFILE_SELECTED] is AccountProfile)
                {
                    IsCatalogRHSelected = ((AccountProfile)InputArguments[REF_PROFILE_SELECTED]) == AccountProfile.RH;
                }
                else
                {
                    IsCatalogRHSelected = Session.Instance.AccountProfileEnum == AccountProfile.RH;
                }
                // Init starts the component; its EndInitEvent continues the sequence.
                Init();
            }
        }

        /// <summary>
        /// Marks busy until the component reports the end of init, and creates a fresh filter
        /// controller whose setter hooks FilteringFinished.
        /// </summary>
        public override void Init()
        {
            IsBusy = true;
            _modelloViewModel.Init();
            QueryControllerArticoli = new QueryController();

            QueryControllerArticoli.FilteringStarted += QueryControllerArticoli_FilteringStarted;
        }

        /// <summary>
        /// Any filter start or filter change tells the listeners to leave editing mode.
        /// </summary>
        void QueryControllerArticoli_FilteringStarted(object sender, EventArgs e)
        {
            if (cancelEditingModeEvent != null)
            {
                cancelEditingModeEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Restituisce la stringa da visualizzare nei tab
        /// </summary>
        /// <returns>la stringa da visualizzare nei tab</returns>
        public override string GetLabel()
        {
            return LocRM.GetString("UCTabRicambi");
        }

        public override void SetLabelNavBar()
        {
            // The tab label and the navigation bar label use the same localized text.
            LabelNavBar = LocRM.GetString("UCTabRicambi"); ;
        }

        /// <summary>
        /// Restituisce il codice del modulo della UC
        /// </summary>
        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        #endregion protected methods

        #region Commands

        /// <summary>
        /// Abilita o meno la possibilità di cliccare su SelectedTreeNode
        /// </summary>
        public bool CanChangeCategory { 
            get {
                // Row and category actions only need the view model to be idle.
                return !IsBusy;
            } 
        }

        /// <summary>
        /// Abilita o meno la possibilità di cliccare su SearchFromCEbyTargaCommand
        /// </summary>
        public bool CanSearchCE { 
            get {
                // Plate search needs an idle state, a non-empty plate and the code fields enabled.
                return !IsBusy && !string.IsNullOrEmpty(bdTarga) && OkToSearchCE;
            } 
        }

        /// <summary>
        /// Abilita o meno la possibilità di cliccare su BrowseCECommand che fa riferimento alla query libera di Eurocat
        /// </summary>
        public bool CanBrowseCEFree { 
            get {
                return !IsBusy && OkToSearchCE;
            } 
        }

        /// <summary>
        /// Abilita o meno la possibilità di cliccare su BrowseCECommand
        /// </summary>
        public bool CanBrowseCE { 
            get {
                // Needs a version selected in the component, and _modelloViewModel must already be
                // set when this is evaluated.
                return !IsBusy && OkToSearchCE && _modelloViewModel.IsSelectedObject;
            } 
        }

        /// <summary>
        /// Abilita o meno la possibilità di cliccare su BrowseWebcatCommand
        /// </summary>
        public bool CanBrowseWebcat { 
            get {
                // Unlike the CE commands, this does not depend on OkToSearchCE.
                return !IsBusy && _modelloViewModel.IsSelectedObject;
            } 
        }

        public DelegateCommand BrowseCEFreeCommand { get; set; }
        public DelegateCommand BrowseCEbyTargaCommand { get; set; }
        public DelegateCommand BrowseWebcatCommand { get; set; }
        public DelegateCommand BrowseCECommand { get; set; }
        public DelegateCommand SelectedTreeNodeCommand { get; set; }
        public DelegateCommand CheckedRowCommand { get; set; }
        public DelegateCommand DoubleClickRowCommand { get; set; }

        // Invocata per la selezione della flag vicina alla descrizione articolo del row selezionato
        private void CheckedRowOperation(object param)
        {
            // Only starts tracking the row; a later IsSelected change on that part reaches
            // updateArticoliSelezionati through its PropertyChanged hook.
            if (param != null && param is Articolo)
            {
                ArticoloSelezionato = param as Articolo; 
            }
        }

        /// <summary>
        /// Articolo selezionato generico, registra e deregistra le proprietà di notifica
        /// </summary>
        protected Articolo ArticoloSelezionato {
            get
            {
                return articoloSelezionato;
            }
            // Moves the PropertyChanged subscription, so only the most recently clicked part is
            // watched.
            set
            {
                if (articoloSelezionato != null)
                {
                    articoloSelezionato.PropertyChanged -= articoloSelezionato_PropertyChanged;
                }
                articoloSelezionato = value;
                if (articoloSelezionato != null)
                {
                    articoloSelezionato.PropertyChanged += articoloSelezionato_PropertyChanged;
                }
            }
        }

        private void DoubleClickRowOperation(object param)
        {
            if (param != null && param is Articolo)
            {
                ArticoloSelezionato = param as Articolo; 
                // Flipping IsSelected fires the tracked part's PropertyChanged, which adds it to
                // or removes it from the selected list.
                ArticoloSelezionato.IsSelected = !ArticoloSelezionato.IsSelected;
            }
        }

        private void SelectedTreeNodeOperation(object param)
        {
            if (param != null && param is Categoria)
            {
                // Filters the cached parts list; no request is sent.
                categoriaSelezionata = param as Categoria; 
                Articoli = getListaArticoliFiltered();
            }
        }

        /// <summary>
        /// Inserisce/toglie un articolo dalla lista di articoli selezionati
        /// </summary>
        /// <param name="_articolo"></param>
        private void updateArticoliSelezionati(Articolo _articolo)
        {
            // Creates the selected collection lazily, adds the part only if it is selected and
            // absent, and removes it only if it is deselected and present, so duplicates never
            // appear. It then refreshes the count label and the commands so Ok's CanSave is
            // checked again.
            if (_articolo != null)
            {
                if (this.ArticoliSelezionati == null)
                {
                    ArticoliSelezionati = new ObservableCollection<Articolo>();
                }
                if (_articolo.IsSelected)
                {
                    if (!ArticoliSelezionati.Contains(_articolo))
                    {
                        ArticoliSelezionati.Add(_articolo);
                    }
                }
                else
                {
                    if (ArticoliSelezionati.Contains(_articolo))
                    {
                        ArticoliSelezionati.Remove(_articolo);
                    }
                }
            }
            OnPropertyChanged("rowSelected");
            RefreshDelegateCommand();
        }

        /// <summary>
        /// Returns null when no parts are loaded, a copy of all parts for a null or blank category,
        /// and otherwise the parts whose CategoriaArt.CatCodice equals the selected code. A new
        /// collection is built on every call.
        /// </summary>
        private ObservableCollection<Articolo> getListaArticoliFiltered()
        {
            ObservableCollection<Articolo> olc = null;
            if (allArticoliPerModello != null)
            {
                if (this.categoriaSelezionata == null || string.IsNullOrWhiteSpace(this.categoriaSelezionata.CatCodice))
                {
                    olc = new ObservableCollection<Articolo>(allArticoliPerModello);
                }
                else if (this.categoriaSelezionata!=null)
                {
                    olc = new ObservableCollection<Articolo>((from Articolo a in allArticoliPerModello
                                                               where this.categoriaSelezionata.CatCodice.Equals(a.CategoriaArt.CatCodice)
                                                               select a).ToList());
                }
            }
            return olc;
        }
        #endregion Commands

        private void BrowseWebcatOperation()
        {
            // Reloads categories and parts for the component's current version.
            LoadDataFromWeb();
        }

        #region Targa

        private void SearchFromCEbyTargaOperation()
        {
            // Busy until the plate callback clears it on the dispatcher.
            IsBusy = true;
            _CEModel.GetInfobyTarga(this.bdTarga);
        }

        void _CEModel_OnGetInfobyTargaCompleted(object sender, TargainfoEventArgs ae)
        {
            // The plate result is handled on the UI thread at Send priority.
            Dispatcher.BeginInvoke(new HandlerTargainfoComplete(OnGetInfobyTargaCompleted), DispatcherPriority.Send, new object[] { ae });
        }

        public delegate void HandlerTargainfoComplete(TargainfoEventArgs ae);
        /// <summary>
        /// A status of "0" fills the component from the lookup. Any other status shows a warning
        /// built from the chassis and engine code in the response. Exceptions are logged and not
        /// rethrown, and busy has already been cleared.
        /// </summary>
        private void OnGetInfobyTargaCompleted(TargainfoEventArgs e)
        {
            try
            {
                IsBusy = false;
                CEInfoTarga responseData = e.Info;
                if (responseData.Status == "0")
                {
                    this._modelloViewModel.SetFromCEInfo(responseData);
                }
                else
                {
                    Veicolo v = new Veicolo() { NumeroTelaio = responseData.Telaio, CodiceMotore = responseData.CodiceMotore };
                    string message = Util.composeGetInfoByTargaMessage(responseData, v);
                    DialogService.Show(LocRM.GetString("CeTargaNotFound"),
                                       message,
                                       MessageBoxButton.OK, MessageBoxImage.Warning, result =>
                                       {
                                       });
                }
            }
            catch (Exception ex){
                Session.Instance.GoLog.Add(this, ex);
            }
        }
        #endregion Targa
        #region Browse

        private void BrowseCEOperation()
        {
            // Uses the profile currently chosen through IsCatalogRHSelected.
            this.BrowseCEOperation(this.accountProfile);
        }

        private void BrowseCEOperation(AccountProfile ap)
        {
            // Does nothing unless the component has a version selected.
            if (!_modelloViewModel.IsSelectedObject)
                return;
            // per ora chiamo sempre la pagina di eCat certificato
            _CEModel.BrowseCECatalog(
                Session.Instance.CurrentUser.CodiceOfficina,
                Session.Instance.CurrentUser.Piva,
                1,
                _modelloViewModel.bdVersioneSel.IdMarca,
                _modelloViewModel.bdVersioneSel.IdModello,
                _modelloViewModel.bdVersioneSel.IdVersione,
                ap.ToString(),
                false
                );
        }

        private void BrowseCEFreeOperation()
        {
            // per ora chiamo sempre la pagina di eCat certificato
            _CEModel.BrowseCECatalogFree(
                Session.Instance.CurrentUser.CodiceOfficina,
                Session.Instance.CurrentUser.Piva,
                1,
                accountProfile.ToString(),
                false
                );
        }

        void _CEModel_OnBrowseCatalogReady(object sender, BrowseCatalogEventArgs ae)
        {
            // The catalog-ready event is handled on the UI thread at Send priority.
            Dispatcher.BeginInvoke(new HandlerChromiumReady(OnBrowseCatalogReady), DispatcherPriority.Send, new object[] { ae });
        }

        private void ie_OnQuit()
        {
            releaseIEAndUnlock();
        }

        /// <summary>
        /// Indirizzo del catalogo pronto: lo apre nel browser e blocca l'applicazione
        /// </summary>
        private void OnBrowseCatalogReady(BrowseCatalogEventArgs ae)
        {
            // A missing event or address is ignored, with no lock raised.
            if (ae == null || ae.Uri == null) return;
            // Locks before opening; if Process.Start throws, the error is traced and the
            // application is unlocked again so it is not left locked.
            if (LockApplication != null) LockApplication(this, EventArgs.Empty);
            try
            {
                Process.Start(ae.Uri.ToString());
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
                releaseIEAndUnlock();
            }
        }

        /// <summary>
        /// Catalogo chiuso: rilascia il browser e sblocca l'applicazione
        /// </summary>
        private void releaseIEAndUnlock()
        {
            // Unregisters and clears any tracked browser, then raises UnlockApplication.
            if (ie != null)
            {
                InternetExplorerManager.Instance.Remove2List(ie);
                ie = null;
            }
            if (UnlockApplication != null) UnlockApplication(this, EventArgs.Empty);
        }

        #endregion Free e Car Model

        /// <summary>
        /// Delegate type used to pass the catalog-ready args through Dispatcher.BeginInvoke.
        /// </summary>
        public delegate void HandlerChromiumReady(BrowseCatalogEventArgs ae);
    }

}
