/*
 * Backs a tabbed screen that lists clients, suppliers and client vehicles, with the tab chosen by
 * selectedTabIndex (0, 1, 2). Init starts one asynchronous load on AnagraficaModel or
 * VeicoloClienteModel. The model's completion event is passed through the Dispatcher to a handler
 * that replaces the bound list, raises its property change and calls CheckInitCompleted.
 * LoadDataFromInput reads the caller's InputArguments to decide which tabs are visible (the bd*
 * properties) and whether to filter by ragione sociale, then calls Init. The toolbar overrides
 * derive their state from IsBusy, the selected record and the per-tab column filters, while
 * NewRecord and EditRecord open UCAnagrafica and mark the next Init to refresh the tab header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Mivora.Common.CommonObject;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.View;

using LocRM = ObreTo.Utilities.LocRM;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// A screen view model built on UserControlTabAbstractViewModel; one instance serves all three
    /// tabs and keeps a separate list, selection and filter tracker for each.
    /// </summary>
    public class UCAnagraficheViewModel : UserControlTabAbstractViewModel
    {
        /// <summary>
        /// Created and subscribed in InitModels and unsubscribed in DestroyModels; every list load
        /// in this class goes through these two models.
        /// </summary>
        protected AnagraficaModel _anagraficheModel;
        protected VeicoloClienteModel _veicoloClienteModel;

        public const string REF_ANAGRAFICA_VIEWMODEL = "UCAnagraficheViewModel";

        /// <summary>
        /// The setter reloads only on a real change. Going from 0 to 1 runs Init and loads
        /// suppliers. Setting 1 again skips Init but still raises the notification.
        /// </summary>
        public int SelectedTabIndex
        {
            get { return selectedTabIndex; }
            set
            {
                bool isDifferentFromPrevious = true;
                try
                {
                    isDifferentFromPrevious = (selectedTabIndex != value);
                }
                catch (Exception e)
                {
                    Session.Instance.GoLog.Trace(this, e);
                }

                // controlla se è stato cambiato effettivamente il tab, in modo da non fare eseguire la init() inutilmente
                selectedTabIndex = value;
                // The field is assigned before Init runs, so the switch in Init already sees the
                // new tab.
                if (isDifferentFromPrevious)
                    Init();
                OnPropertyChanged("SelectedTabIndex");
            }
        }

        #region query controller per filtri grid
        /// <summary>
        /// Moves BaseFilteringFinished from the old controller to the new one, so a replaced
        /// controller no longer calls back and the handler is never attached twice to the same one.
        /// </summary>
        public DataGridFilterLibrary.Querying.QueryController QueryControllerClienti
        {
            get { return queryControllerClienti; }
            set
            {
                if (queryControllerClienti != null)
                    queryControllerClienti.FilteringFinished -= BaseFilteringFinished;
                queryControllerClienti = value;
                if (queryControllerClienti != null)
                    queryControllerClienti.FilteringFinished += BaseFilteringFinished;
                OnPropertyChanged("QueryControllerClienti");
            }
        }

        /// <summary>
        /// Same detach-then-attach pattern as the clients controller, for the suppliers grid.
        /// </summary>
        public DataGridFilterLibrary.Querying.QueryController QueryControllerFornitori
        {
            get { return queryControllerFornitori; }
            set
            {
                if (queryControllerFornitori != null)
                    queryControllerFornitori.FilteringFinished -= BaseFilteringFinished;
                queryControllerFornitori = value;
                if (queryControllerFornitori != null)
                    queryControllerFornitori.FilteringFinished += BaseFilteringFinished;
                OnPropertyChanged("QueryControllerFornitori");
            }
        }

        /// <summary>
        /// Same pattern again, for the vehicles grid.
        /// </summary>
        public DataGridFilterLibrary.Querying.QueryController QueryControllerVeicoli
        {
            get { return queryControllerVeicoli; }
            set
            {
                if (queryControllerVeicoli != null)
                    queryControllerVeicoli.FilteringFinished -= BaseFilteringFinished;
                queryControllerVeicoli = value;
                if (queryControllerVeicoli != null)
                    queryControllerVeicoli.FilteringFinished += BaseFilteringFinished;
                OnPropertyChanged("QueryControllerVeicoli");
            }
        }
        #endregion

        #region variabili private

        /// <summary>
        /// 0 is clients, 1 suppliers, 2 vehicles. Any other value falls to the default (clients)
        /// branch in Init but matches no case in CanClearSearch, ClearFilter or EditRecord.
        /// </summary>
        private int selectedTabIndex;

        /// <summary>
        /// Raw visibility flags written by the bd* setters; the bd* getters ignore them while
        /// bdSoloClienti is true.
        /// </summary>
        private bool tabClientiEnabled = true;
        private bool tabFornitoriEnabled = true;
        private bool tabAutoVeicoliEnabled = true;

        /// <summary>
        /// filtrRagSoc is passed to GetAnagraficheByFiltersAsync in Init and also counts toward
        /// CanSearch.
        /// </summary>
        private string filtrRagSoc;
        /// <summary>
        /// Exposed through FiltrAgeBan and read directly by CanSearch.
        /// </summary>
        private string filtrIndirizzo;
        private string filtrCap;
        private string filtrComune;
        /// <summary>
        /// Set when the screen is opened from a vehicle; it turns CanSel on even when the base rule
        /// would not.
        /// </summary>
        private bool selFromVeicoli;
        /// <summary>
        /// Set by EditRecord and consumed, then reset, by the next Init, which refreshes the tab
        /// header once.
        /// </summary>
        private bool isOpenAnagrafica = false;

        /// <summary>
        /// One list per tab holding the binding paths of columns whose filter text is not blank.
        /// Their counts drive CanClearSearch, and ClearFilter replaces them with empty lists.
        /// </summary>
        private List<String> filtersForColumnsCli = new List<String>();
        private List<String> filtersForColumnsForn = new List<String>();
        private List<String> filtersForColumnsVei = new List<String>();

        #endregion

        #region delegate
        /// <summary>
        /// Signature used to pass the AnagraficheEventArgs to the UI-thread handlers for clients
        /// and suppliers alike.
        /// </summary>
        public delegate void HandlerAnagraficheClientiComplete(AnagraficheEventArgs ae);
        public delegate void NewEventHandler(object sender);
        #endregion

        #region Inizializzazione e distruzione
        /// <summary>
        /// The models are built and subscribed before the command setup runs.
        /// </summary>
        public UCAnagraficheViewModel()
        {
            InitModels();
            InitDelegateCommand();
        }

        /// <summary>
        /// Constructor con tab da aprire ad init -cchiaramente il tab deve esser visibile ed attivo!-
        /// </summary>
        public UCAnagraficheViewModel(int tabSelected)
            : this()
        {
            // Writes the field directly, bypassing the setter, so no load starts here; the chosen
            // tab is loaded by the later Init call, for example from LoadDataFromInput.
            selectedTabIndex = tabSelected;
            OnPropertyChanged("SelectedTabIndex");
        }

        /// <summary>
        /// Attaches the three list-completion handlers and the vehicle handler. It registers both
        /// models with AddBaseModel before delegating to the base class.
        /// </summary>
        public override void InitModels()
        {
            _anagraficheModel = new AnagraficaModel();
            _anagraficheModel.OnGetElencoClientiCompleted += _anagraficheModel_OnGetAnagraficheClientiCompleted;
            _anagraficheModel.OnGetElencoFornitoriCompleted += _anagraficheModel_OnGetAnagraficheFornitoriCompleted;
            // A filtered load reports through its own event; its handler routes the result to the
            // clients or suppliers list by the current tab.
            _anagraficheModel.OnGetAnagraficheByFiltersCompleted += _anagraficheModel_OnGetAnagraficheByFiltersCompleted;

            _veicoloClienteModel = new VeicoloClienteModel();
            _veicoloClienteModel.OnGetVeicoliClientiCompleted += _veicoloClienteModel_OnGetElencoCompleted;

            AddBaseModel(_anagraficheModel);
            AddBaseModel(_veicoloClienteModel);
            base.InitModels();
        }

        protected override void RefreshViewModelCommandsConditioned()
        {

        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {

        }

        /// <summary>
        /// Empties the three bound lists. It then detaches and disposes each query controller that
        /// exists, and only after that hands over to the base Close.
        /// </summary>
        public override void Close()
        {
            if (PbListaAutoveicoliGrid != null) PbListaAutoveicoliGrid.Clear();
            if (PbListaClientiGrid != null) PbListaClientiGrid.Clear();
            if (PbListaFornitoriGrid != null) PbListaFornitoriGrid.Clear();

            if (queryControllerClienti != null)
            {
                queryControllerClienti.FilteringFinished -= BaseFilteringFinished;
                queryControllerClienti.Dispose();
            }
            if (queryControllerFornitori != null)
            {
                queryControllerFornitori.FilteringFinished -= BaseFilteringFinished;
                queryControllerFornitori.Dispose();
            }
            if (queryControllerVeicoli != null)
            {
                queryControllerVeicoli.FilteringFinished -= BaseFilteringFinished;
                queryControllerVeicoli.Dispose();
            }

            base.Close();
        }

        /// <summary>
        /// Removes the same four handlers attached in InitModels, so the models no longer call back
        /// into this instance.
        /// </summary>
        public override void DestroyModels()
        {
            _anagraficheModel.OnGetElencoClientiCompleted -= _anagraficheModel_OnGetAnagraficheClientiCompleted;
            _anagraficheModel.OnGetElencoFornitoriCompleted -= _anagraficheModel_OnGetAnagraficheFornitoriCompleted;
            _veicoloClienteModel.OnGetVeicoliClientiCompleted -= _veicoloClienteModel_OnGetElencoCompleted;
            _anagraficheModel.OnGetAnagraficheByFiltersCompleted -= _anagraficheModel_OnGetAnagraficheByFiltersCompleted;
            base.DestroyModels();
        }
        #endregion
        #region Chiamate asincrone e metodi di callback
        // ======================================================================================================================
        // Chiamate asincrone e metodi di callback
        // ======================================================================================================================
        /**
         * OK operation, restituisce l'oggetto istanziato all'UC chiamante
         */
        protected override void SelOperation()
        {
            // Returns only the selected anagrafica, under REF_ID, to the control that opened this
            // one; a selected vehicle is not returned.
            CloseUserControl(new Dictionary<string, object> { { REF_ID, PbRecScelto } });
        }

        /// <summary>
        /// Controllers are created through their properties, not the fields, so
        /// BaseFilteringFinished gets attached. If IsBusy is already set, no new load starts, but
        /// the header refresh below still runs.
        /// </summary>
        public override void Init()
        {
            if (queryControllerClienti == null)
                QueryControllerClienti = new DataGridFilterLibrary.Querying.QueryController();
            if (queryControllerFornitori == null)
                QueryControllerFornitori = new DataGridFilterLibrary.Querying.QueryController();
            if (queryControllerVeicoli == null)
                QueryControllerVeicoli = new DataGridFilterLibrary.Querying.QueryController();

            RefreshBaseDelegateCommands();
            if (!IsBusy)
            {
                IsBusy = true;

                base.semaforo = 1;
                base.timestampTimer = DateTime.Now;

                #region Inizializzazione record scelto
                // A selection is cleared only if its list was loaded before. On the first Init all
                // lists are null, so any selection stays as it is.
                if (PbListaAutoveicoliGrid != null)
                {
                    PbRecSceltoAutoVeicolo = null;
                }
                if (PbListaClientiGrid != null)
                {
                    PbRecScelto = null;
                }
                if (PbListaFornitoriGrid != null)
                {
                    PbRecScelto = null;
                }
                #endregion

                // Exactly one load is started per call, picked by the current tab; the completion
                // handler later fills the matching list.
                switch (selectedTabIndex)
                {
                    case 0:
                    default:
                        if (InputArguments != null && InputArguments.ContainsKey(REF_FROM_FOGLIODILAVORO_RAGIONESOCIALE))
                        {
                            // filtrRagSoc was set by LoadDataFromInput from the same input key
                            // before this call. The clients and suppliers calls differ only in the
                            // last two arguments (1,0 against 0,1).
                            _anagraficheModel.GetAnagraficheByFiltersAsync(filtrRagSoc, 1, 1, 0);
                        }
                        else
                        {
                            _anagraficheModel.GetAnagraficheClientiAsync();
                        }
                        break;
                    case 1:
                        if (InputArguments != null && InputArguments.ContainsKey(REF_FROM_FOGLIODILAVORO_RAGIONESOCIALE))
                        {
                            _anagraficheModel.GetAnagraficheByFiltersAsync(filtrRagSoc, 1, 0, 1);
                        }
                        else
                        {
                            _anagraficheModel.GetAnagraficheFornitoriAsync();
                        }
                        break;
                    case 2:
                        // Vehicles are always loaded in full; the ragione sociale filter does not
                        // apply to this tab.
                        _veicoloClienteModel.GetVeicoliClientiLiteAsync();
                        break;
                }
            }

            // Runs whether or not a load was started, so returning from the detail control
            // refreshes the header once.
            if (isOpenAnagrafica)
            {
                RefreshHeaderTabItemUC();
                isOpenAnagrafica = false;
            }
        }

        // L'INIT VIENE INVOCATA AUTOMATICAMENTE
        protected override void LoadDataFromInput()
        {
            // Branches are checked in a fixed order: vehicle, ragione sociale, exclusive mode,
            // DDT. Only the first matching key applies, and with none of them no Init runs here.
            // InputArguments is read without a null check.
            if (InputArguments.ContainsKey(REF_FROM_VEICOLO))
            {
                SelFromVeicoli = true;
                // bdSoloClienti true makes the bd* getters report clients visible and suppliers
                // and vehicles hidden, whatever the individual flags hold.
                bdSoloClienti = true;
                Init();
            }
            else if (InputArguments.ContainsKey(REF_FROM_FOGLIODILAVORO_RAGIONESOCIALE))
            {
                //devo forzare la tabled fornitori perchè provengo da un tab fornitori
                FiltrRagSoc = (String)InputArguments[REF_FROM_FOGLIODILAVORO_RAGIONESOCIALE];
                // The tab passed to the constructor decides whether the ragione sociale search
                // targets suppliers or clients.
                if (selectedTabIndex == 1)
                {
                    //forzatura tab dei fornitori
                    bdFornitori = true;
                    // bdSoloClienti must be false here, or the getters would hide the suppliers
                    // tab despite bdFornitori being set.
                    bdClienti = false;
                    bdAutoVeicoli = false;
                    bdSoloClienti = false;
                }
                else
                {
                    //forzatura tab dei clienti
                    bdSoloClienti = true;
                }
                Init();
            }
            else if (InputArguments.ContainsKey(REF_MODALITA_EXCLUSIVE_SELECTED))
            {
                // An enum value outside the three cases leaves every visibility flag unchanged
                // before Init.
                UCAnagraficheModalitaExclusive modalitaSelected = (UCAnagraficheModalitaExclusive)InputArguments[REF_MODALITA_EXCLUSIVE_SELECTED];
                switch (modalitaSelected)
                {
                    case UCAnagraficheModalitaExclusive.tabClienti:
                        bdFornitori = false;
                        bdClienti = true;
                        bdAutoVeicoli = false;
                        bdSoloClienti = true; //forzatura tab dei clienti
                        break;
                    case UCAnagraficheModalitaExclusive.tabFornitori:
                        bdFornitori = true;
                        bdClienti = false;
                        bdAutoVeicoli = false;
                        bdSoloClienti = false;
                        break;
                    case UCAnagraficheModalitaExclusive.tabAutoVeicoli:
                        bdFornitori = false;
                        bdClienti = false;
                        bdAutoVeicoli = true;
                        bdSoloClienti = false;
                        break;
                }
                Init();
            }
            else if (InputArguments.ContainsKey(REF_MODALITA_DDT))
            {
                // Shows clients and suppliers and hides vehicles. bdSoloClienti is not touched, so
                // if it is already true the getters still show clients only.
                bdClienti = true;
                bdFornitori = true;
                bdAutoVeicoli = false;
                Init();
            }
        }

        /** 
         * delegate di callback, richiamato dal model. PER QUESTO MOTIVO NON E' NEPPURE OVERRIDE!!
         */

        void _anagraficheModel_OnGetAnagraficheClientiCompleted(object sender, AnagraficheEventArgs ae)
        {
            // BeginInvoke queues the handler on this view model's Dispatcher at Send priority, so
            // the list and bindings are updated there and not inside the model's event.
            this.Dispatcher.BeginInvoke(new HandlerAnagraficheClientiComplete(OnGetAnagraficheClientiComplete), DispatcherPriority.Send, new object[] { ae });
        }

        /**
         * metodo di callback, richiamato dal al caricamento dei dati delle anagrafiche dell'utente per poterle visualizzare
         */
        private void OnGetAnagraficheClientiComplete(AnagraficheEventArgs ae)
        {
            // The field is passed by ref so the helper can replace it without the property setter;
            // the helper then raises the change by name.
            LoadListAnagrafica(ae.Elenco, ref pbListaClientiGrid, "PbListaClientiGrid");
            // Each loaded client gets the localized incomplete name message after the list is
            // replaced.
            if (pbListaClientiGrid != null) pbListaClientiGrid.ForEach(c => c.NomeCognomeUncompleteMessage = LocRM.GetString("NomeCognomeUncompleteMessage"));
            CheckInitCompleted();
        }

        /// <summary>
        /// ToList copies the source into a new list. A null source keeps the previous list, but the
        /// change notification is raised anyway.
        /// </summary>
        private void LoadListAnagrafica(IEnumerable<Anagrafica> source, ref List<Anagrafica> destination, string nameBinging)
        {
            if (source!=null)
                destination = source.ToList();
            OnPropertyChanged(nameBinging);
        }

        /// <summary>
        /// Same copy-or-keep rule as LoadListAnagrafica, for vehicle rows.
        /// </summary>
        private void LoadListVeicoliClienti(IEnumerable<VeicoloCliente> source, ref List<VeicoloCliente> destination, string nameBinging)
        {
            if (source != null)
                destination = source.ToList();
            OnPropertyChanged(nameBinging);
        }

        void _anagraficheModel_OnGetAnagraficheFornitoriCompleted(object sender, AnagraficheEventArgs ae)
        {
            // Same dispatch as for clients, reusing the clients delegate type because the
            // signatures match.
            Dispatcher.BeginInvoke(new HandlerAnagraficheClientiComplete(OnGetAnagraficheFornitoriComplete), DispatcherPriority.Send, new object[] { ae });
        }

        private void OnGetAnagraficheFornitoriComplete(AnagraficheEventArgs ae)
        {
            LoadListAnagrafica(ae.Elenco, ref pbListaFornitoriGrid, "PbListaFornitoriGrid");
            CheckInitCompleted();
        }

        void _anagraficheModel_OnGetAnagraficheByFiltersCompleted(object sender, AnagraficheEventArgs ae)
        {
            // The tab is read when the event arrives: tab 0 sends the result to the clients
            // handler, and any other tab, including 2, to the suppliers handler.
            Dispatcher.BeginInvoke(selectedTabIndex == 0 ? new HandlerAnagraficheClientiComplete(OnGetAnagraficheClientiComplete) : new HandlerAnagraficheClientiComplete(OnGetAnagraficheFornitoriComplete), DispatcherPriority.Send, new object[] { ae });
        }

        /// <summary>
        /// Signature used to pass the vehicle result to the UI-thread handler.
        /// </summary>
        public delegate void HandlerVeicoloCliente(VeicoliClientiEventArgs ae);
        void _veicoloClienteModel_OnGetElencoCompleted(object sender, VeicoliClientiEventArgs ae)
        {
            Dispatcher.BeginInvoke(new HandlerVeicoloCliente(OnGetElencoVeicoliClienti), DispatcherPriority.Send, new object[] { ae });
        }

        private void OnGetElencoVeicoliClienti(VeicoliClientiEventArgs ae)
        {
            // When this instance is a UCMailingDocXViewModel, only rows with a vehicle that is not
            // IsNotRevisionabile and an active client are kept. A row with a null Cliente is
            // dropped; every other instance keeps the full list.
            LoadListVeicoliClienti(this is UCMailingDocXViewModel ? ae.List.Where(a => (a.Veicolo != null && !a.Veicolo.IsNotRevisionabile && a.Cliente != null && a.Cliente.IsAttivo)) : ae.List, ref pbListaAutoveicoliGrid, "PbListaAutoveicoliGrid");
            CheckInitCompleted();
        }

        #endregion
        #region Proprietà
        // ======================================================================================================================
        // Proprietà
        // ======================================================================================================================

        
        #region Gestione Tabs
        /// <summary>
        /// Pilotano la visualizzazione dei tabitems di anagrafiche clienti, fornitori e auto veicoli
        /// </summary>
        public bool bdClienti { get { return bdSoloClienti ? bdSoloClienti : tabClientiEnabled; } set { tabClientiEnabled = value; OnPropertyChanged("bdClienti"); } }
        /// <summary>
        /// The three getters share one rule. With bdSoloClienti true they give clients true and
        /// suppliers and vehicles false. With it false they return tabClientiEnabled,
        /// tabFornitoriEnabled and tabAutoVeicoliEnabled.
        /// </summary>
        public bool bdFornitori { get { return bdSoloClienti ? !bdSoloClienti : tabFornitoriEnabled; } set { tabFornitoriEnabled = value; OnPropertyChanged("bdFornitori"); } }
        public bool bdAutoVeicoli { get { return bdSoloClienti ? !bdSoloClienti : tabAutoVeicoliEnabled; } set { tabAutoVeicoliEnabled = value; OnPropertyChanged("bdAutoVeicoli"); } }

        /*
         * bdSoloClienti = 1 rende invisibile il tabitem dei fornitori e dei veicoli
         *               = 0 rende visiibile il tab dei fornitori e nasconde quella dei clienti fintanto che la var è mantenuta a false
         */
        private bool soloClienti;
        /// <summary>
        /// Changing this flag switches all three bd* getters between forced clients-only and the
        /// individual tab flags.
        /// </summary>
        public bool bdSoloClienti
        {
            get { return soloClienti; }
            set
            {
                soloClienti = value;
                OnPropertyChanged("bdSoloClienti");
            }
        }
        #endregion

        #region lista anagrafiche
        /// <summary>
        /// The load helpers write these three list fields by ref, bypassing the setters, and raise
        /// the matching property name themselves.
        /// </summary>
        private List<Anagrafica> pbListaClientiGrid;
        public List<Anagrafica> PbListaClientiGrid
        {
            get
            {
                return pbListaClientiGrid;
            }
            set
            {
                pbListaClientiGrid = value;
                OnPropertyChanged("PbListaClientiGrid");
            }
        }

        private List<Anagrafica> pbListaFornitoriGrid;
        public List<Anagrafica> PbListaFornitoriGrid
        {
            get
            {
                return pbListaFornitoriGrid;
            }
            set
            {
                pbListaFornitoriGrid = value;
                OnPropertyChanged("PbListaFornitoriGrid");
            }
        }

        private List<VeicoloCliente> pbListaAutoveicoliGrid;
        public List<VeicoloCliente> PbListaAutoveicoliGrid
        {
            get
            {
                return pbListaAutoveicoliGrid;
            }
            set
            {
                pbListaAutoveicoliGrid = value;
                OnPropertyChanged("PbListaAutoveicoliGrid");
            }
        }
        #endregion

        #region Selezione record di anagrafiche e autoveicoli
        private Anagrafica pbRecScelto;
        /// <summary>
        /// One selection field is shared by the clients and suppliers tabs and mirrored into
        /// SelectedItemInGrid. It is what SelOperation, CanModify, CanDelete and DeleteRecord act
        /// on.
        /// </summary>
        public Anagrafica PbRecScelto
        {
            get
            {
                return pbRecScelto;
            }
            set
            {
                pbRecScelto = value;
                SelectedItemInGrid = value;
                OnPropertyChanged("PbRecScelto");
            }
        }

        private VeicoloCliente pbRecSceltoAutoveicolo;
        /// <summary>
        /// Refreshes the delegate commands on every change, so toolbar state that depends on the
        /// vehicle selection is re-evaluated.
        /// </summary>
        public VeicoloCliente PbRecSceltoAutoVeicolo
        {
            get
            {
                return pbRecSceltoAutoveicolo;
            }
            set
            {
                pbRecSceltoAutoveicolo = value;
                OnPropertyChanged("PbRecSceltoAutoVeicolo");
                RefreshDelegateCommand();
            }
        }
        #endregion

        #region Proprietà per il filtro
        private DataGridFilterLibrary.Querying.QueryController queryControllerClienti;
        private DataGridFilterLibrary.Querying.QueryController queryControllerFornitori;
        private DataGridFilterLibrary.Querying.QueryController queryControllerVeicoli;

        /// <summary>
        /// The four filter strings feed CanSearch. Only FiltrRagSoc is used by a load call in this
        /// class.
        /// </summary>
        public string FiltrRagSoc { get { return filtrRagSoc; } set { filtrRagSoc = value; OnPropertyChanged("FiltrRagSoc"); } }
        public string FiltrAgeBan { get { return filtrIndirizzo; } set { filtrIndirizzo = value; OnPropertyChanged("filtrIndirizzo"); } }
        public string FiltrCap { get { return filtrCap; } set { filtrCap = value; OnPropertyChanged("FiltrCap"); } }
        public string FiltrComune { get { return filtrComune; } set { filtrComune = value; OnPropertyChanged("FiltrComune"); } }
        #endregion
        #region IUserControlAbstractViewModel implements
        /// <summary>
        /// The tab label and the navigation bar label both use the same localized key.
        /// </summary>
        public override string GetLabel()
        {
            return LocRM.GetString("lblAnagrafiche");
        }
        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("lblAnagrafiche");
        }
        public const string MODULE_CODE = "mnuAnagrafiche";
        /// <summary>
        /// Keys of InputArguments checked by LoadDataFromInput to pick visibility and filtering.
        /// </summary>
        public const string REF_MODALITA_EXCLUSIVE_SELECTED = "ModalitaSelected";
        public const string REF_MODALITA_DDT = "ModalitaDdt";
        public const string REF_FROM_VEICOLO = "REF_FROM_VEICOLO";
        public const string REF_FROM_FOGLIODILAVORO_RAGIONESOCIALE = "REF_FROM_FOGLIODILAVORO_RAGIONESOCIALE";
        /// <summary>
        /// Key under which SelOperation returns the selected anagrafica to the caller.
        /// </summary>
        public const string REF_ID = "Id_Anagrafica_sel_in_list";
        public const string REF_LIST = "Lista Anagrafiche";
        public const string REF_LIST_ANAGRAFICA_CLIENTE = "anagraficaCliente";


        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }
        #endregion

        #region IToolBar implements
        /// <summary>
        /// Adding is allowed whenever no load is in progress, regardless of tab or selection.
        /// </summary>
        public override bool CanAddNew
        {
            get { return !IsBusy; }
        }

        /// <summary>
        /// Reading this property updates the current tab's filter list through CheckFilterField.
        /// Any exception is logged and the count stays 0, which disables the button.
        /// </summary>
        public override bool CanClearSearch
        {
            get
            {
                int numFilter = 0;
                try
                {
                    switch (selectedTabIndex)
                    {
                        case 0:
                            numFilter = CheckFilterField(queryControllerClienti, filtersForColumnsCli);
                            break;
                        case 1:
                            numFilter = CheckFilterField(queryControllerFornitori, filtersForColumnsForn);
                            break;
                        case 2:
                            numFilter = CheckFilterField(queryControllerVeicoli, filtersForColumnsVei);
                            break;
                    }
                }
                catch (Exception e)
                {
                    Session.Instance.GoLog.Trace(this, e);
                }
                return !IsBusy && numFilter > 0;
            }
        }

        /// <summary>
        /// Inspects only the controller's current ColumnFilterData and adds or removes one column
        /// path. A path is added when not yet listed and its query text is non-blank, and removed
        /// when listed and its text is blank. For example, typing "ros" in the RagioneSociale
        /// column gives count 1, and clearing it gives 0. A null controller or filter data returns
        /// the count unchanged.
        /// </summary>
        private int CheckFilterField(DataGridFilterLibrary.Querying.QueryController qc, List<String> list)
        {
            // in qc.ColumnFilterData una proprietà a null (owner) causa problemi nel meccanismo del filtraggio. Attenzione il ValuePropertyBindingPath è quello che viene identificato in colonna come column.Tag
            if (qc != null && qc.ColumnFilterData != null && qc.ColumnFilterData.ValuePropertyBindingPath != null)
            {
                if (!list.Contains(qc.ColumnFilterData.ValuePropertyBindingPath) && !String.IsNullOrWhiteSpace(qc.ColumnFilterData.QueryString))
                {
                    list.Add(qc.ColumnFilterData.ValuePropertyBindingPath);
                }
                else if (list.Contains(qc.ColumnFilterData.ValuePropertyBindingPath) && String.IsNullOrWhiteSpace(qc.ColumnFilterData.QueryString))
                {
                    list.Remove(qc.ColumnFilterData.ValuePropertyBindingPath);
                }
            }
            return list.Count;
        }

        public override bool CanModify
        {
            get
            {
                // Modifying needs read permission from the base class plus a selected anagrafica
                // or vehicle.
                return base.CanRead && (PbRecScelto != null || PbRecSceltoAutoVeicolo != null);
            }
        }

        public override bool CanPrint
        {
            get
            {
                return false;
            }
        }

        public override bool CanSave
        {
            get
            {
                return false;
            }
        }

        public override bool CanSearch
        {
            get
            {
                // True when any one of the four filter strings is non-blank. Only FiltrCap "10100"
                // set gives true, and all four blank gives false.
                bool c = !(String.IsNullOrWhiteSpace(FiltrRagSoc) && String.IsNullOrWhiteSpace(filtrIndirizzo) && String.IsNullOrWhiteSpace(FiltrCap)) || !String.IsNullOrWhiteSpace(FiltrComune);
                return base.CanSearch && c;
            }
        }

        public override bool CanSel
        {
            get
            {
                // Selection is also allowed when the screen was opened from a vehicle.
                return base.CanSel || SelFromVeicoli;
            }
        }

        public bool SelFromVeicoli
        {
            get { return selFromVeicoli; }
            set { selFromVeicoli = value; OnPropertyChanged("SelFromVeicoli"); }
        }

        public override bool CanDelete
        {
            get
            {
                // Only an anagrafica can be deleted; a selected vehicle alone leaves this false.
                return base.CanDelete && PbRecScelto != null;
            }
        }

        public override void SaveRecord()
        {
        }

        /// <summary>
        /// Replacing the tab's list with a new empty one resets its count to zero. A null
        /// controller throws inside the try and is only logged.
        /// </summary>
        public override void ClearFilter()
        {
            try
            {
                switch (selectedTabIndex)
                {
                    case 0:
                        filtersForColumnsCli = new List<String>();
                        queryControllerClienti.ClearFilter();
                        break;
                    case 1:
                        filtersForColumnsForn = new List<String>();
                        queryControllerFornitori.ClearFilter();
                        break;
                    case 2:
                        filtersForColumnsVei = new List<String>();
                        queryControllerVeicoli.ClearFilter();
                        break;
                }
            }
            catch (Exception e)
            {
                Session.Instance.GoLog.Trace(this, e);
            }
        }

        public override void FiltraRecord()
        {
        }

        /// <summary>
        /// Asks for confirmation. The callback reads PbRecScelto when the user answers. A negative
        /// result from DeleteAnagrafica is shown as a localized message with "|" turned into line
        /// breaks, and any other result reloads through Init.
        /// </summary>
        public override void DeleteRecord()
        {
            if (PbRecScelto != null)
            {
                try
                {
                    DialogService.Show(LocRM.GetString("Elimina"), LocRM.GetString("ERR_UC_CONFIRM_DELETE"), MessageBoxButton.YesNo, MessageBoxImage.Question, result =>
                    {
                        if (result.Equals(MessageBoxResult.Yes))
                        {
                            int err = _anagraficheModel.DeleteAnagrafica(PbRecScelto.Id);

                            // Visualizzo messaggio di errore se il salvato non è andato a buon fine o non ritorna -1
                            if (err < 0)
                                ShowMessage(LocRM.GetString(Utils.GetErrorMessage(err)).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Hand);
                            else
                            {
                                Init();
                            }
                        }
                    });
                }
                catch (Exception e)
                {
                    Session.Instance.GoLog.Trace(this, e);
                }
            }
        }

        public override void PrintRecords()
        {
        }

        /// <summary>
        /// The caller is reloaded unless it is waiting (Wait), in which case it is closed on
        /// callback. On the suppliers tab the new anagrafica is opened as a supplier through
        /// "anagraficaType".
        /// </summary>
        public override void NewRecord()
        {
            ViewModelState callerState = ViewModelState.Reload;
            if (CallerState == ViewModelState.Wait)
                callerState = ViewModelState.CloseOnCallback;
            Dictionary<string, object> dictionaryInputParameters = new Dictionary<string, object>();
            if (selectedTabIndex == 1)
            {
                //il chiamante sono i fornitori quindi devo aggiungere questa informazione
                dictionaryInputParameters.Add("anagraficaType", UCAnagraficheModalitaExclusive.tabFornitori);
            }
            InstanceIUserControlByClassNameWithParam(typeof(UCAnagrafica).FullName, dictionaryInputParameters, callerState, ViewModelState.New);
        }

        /// <summary>
        /// Tabs 0 and 1 open the selected anagrafica by Id. Tab 2 opens the client of the selected
        /// vehicle, only when that client's Id is above 0. isOpenAnagrafica is set even when
        /// nothing was opened.
        /// </summary>
        public override void EditRecord()
        {
            ViewModelState callerState = ViewModelState.Reload;
            if (CallerState == ViewModelState.Wait)
                callerState = ViewModelState.CloseOnCallback;
            switch (selectedTabIndex)
            {
                case 0:
                case 1:
                    if (pbRecScelto != null)
                    {
                        int idAtec = PbRecScelto.Id;
                        InstanceIUserControlByClassNameWithParam(typeof(UCAnagrafica).FullName, new Dictionary<string, object> { { "Id", idAtec } }, callerState, ViewModelState.Selected);
                    }
                    break;
                case 2:
                    if (pbRecSceltoAutoveicolo != null && pbRecSceltoAutoveicolo.Cliente != null && pbRecSceltoAutoveicolo.Cliente.Id > 0)
                    {
                        int idAtec = pbRecSceltoAutoveicolo.Cliente.Id;
                        InstanceIUserControlByClassNameWithParam(typeof(UCAnagrafica).FullName, new Dictionary<string, object> { { "Id", idAtec } }, callerState, ViewModelState.Selected);
                    }
                    break;
            }
            // Memorizza se è stato aperto l'UC di dettaglio. Quando l'UC viene nuovamente visualizzato, se è avvenuta
            // una chiusura dell'UC, viene fatto un init per aggiornare i dati
            isOpenAnagrafica = true;
        }
        #endregion
        #endregion
    }
}
