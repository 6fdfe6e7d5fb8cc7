/*
 * View model for a read-only screen that lists Scadenziario entries for either customers or
 * suppliers. The list, date ranges and mode arrive through InputArguments. FiltraAnagrafiche
 * narrows that list locally by ScaSaldato, a name range, RiBa and credit notes, then sorts it and
 * shows it in the grid. A new search calls ScadenziarioModel asynchronously, and AnagraficaModel
 * fills the name selectors; every completion event is marshalled onto the dispatcher before the
 * shared state is touched. Changing any filter property hides the grid until fresh results are
 * shown. Printing hands the current list to the report view.
 */
using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;


namespace ObreTo.ViewModel
{
    public class UCScadenzeStampaElencoViewModel : UserControlTabAbstractViewModel
    {
        #region Constants

            public const string MODULE_CODE = "";

        #endregion Constants

        #region Members

            private ScadenziarioModel _scadenziarioModel;
            private AnagraficaModel _anagraficheModel;

            /// <summary>
            /// Backing field for bdAnagraficheList, filled when AnagraficaModel completes.
            /// </summary>
            private List<Anagrafica> anagraficheList = null;

            /// <summary>
            /// The selected "from" record, its name and its Id are kept in step by the
            /// bdAnagraficaDaSel setter.
            /// </summary>
            private Anagrafica anagraficaDaSel = null;
            private String anagraficaDa = null;
            private int anagraficaDaId = 0;

            /// <summary>
            /// The "to" counterparts, kept in step by bdAnagraficaASel.
            /// </summary>
            private Anagrafica anagraficaASel = null;        
            private String anagraficaA = null;
            private int anagraficaAId = 0;

            /// <summary>
            /// Grid contents; FiltraAnagrafiche replaces the whole collection rather than editing
            /// it.
            /// </summary>
            private ObservableCollection<Scadenziario> pbLista;

            private string titScadenze;

            private string clienteFornitore;

            private DateTime tmpDtFrom;
            private DateTime tmpDtTo;
            private DateTime tmpDtFromScadenza;
            private DateTime tmpDtToScadenza;

            /// <summary>
            /// Set only by LoadInitialData: 0 selects the customer calls and 1 the supplier calls,
            /// in both Init and FiltraRecord.
            /// </summary>
            private int selectedTabIndex;

            private Boolean isOnlyRiba;
            private Boolean excludeNC;

        #endregion Members

        #region Properties

            public DelegateCommand SelectionAnagraficaDaChangedCommand { get; set; }

            public DelegateCommand SelectionAnagraficaAChangedCommand { get; set; }

            /// <summary>
            /// Any value other than "Hidden" is stored as "Visible", so the grid has only these two
            /// states.
            /// </summary>
            private string gridVisibility = "Visible";

            public string GridVisibility
            {
                get { return gridVisibility; }
                set
                {
                    if ("Hidden".Equals(value))
                        gridVisibility = "Hidden";
                    else
                        gridVisibility = "Visible";

                    OnPropertyChanged("GridVisibility");
                }
            }

            /// <summary>
            /// Turning RiBa filtering off also clears ExcludeNC and raises both notifications.
            /// ExcludeNC can still be set on its own afterwards.
            /// </summary>
            public Boolean IsOnlyRiba
            {
                set
                {
                    isOnlyRiba = value;

                    if (!isOnlyRiba)
                    {
                        ExcludeNC = false;
                    }

                    OnPropertyChanged("IsOnlyRiba");
                }
                get
                {
                    return isOnlyRiba;
                }
            }

            public Boolean ExcludeNC
            {
                set
                {
                    excludeNC = value;

                    OnPropertyChanged("ExcludeNC");
                }
                get
                {
                    return excludeNC;
                }
            }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Models are created before the commands. Both commands bind to properties that always
        /// return true.
        /// </summary>
        public UCScadenzeStampaElencoViewModel()
            : base()
        {                             
            
            InitModels();

            SelectionAnagraficaDaChangedCommand = new DelegateCommand(SelectionAnagraficaDaChanged, o => CanEditAnagraficaDa);
            SelectionAnagraficaAChangedCommand = new DelegateCommand(SelectionAnagraficaAChanged, o => CanEditAnagraficaA);

            InitDelegateCommand();
        }

        #endregion Constructor

        #region Delegates

            public delegate void HandlerAnagraficheClientiComplete(AnagraficheEventArgs ae);
            public delegate void HandlerScadenziarioClientiComplete(ScadenziarioEventArgs ae);
            public delegate void HandlerAnagraficheFornitoriComplete(AnagraficheEventArgs ae);
            public delegate void HandlerAnagraficheComplete(AnagraficheEventArgs ae);

        #endregion Delegates

        #region BaseViewModel

            /// <summary>
            /// Subscribes the four completion handlers and registers both models with the base
            /// before base.InitModels; DestroyModels removes the same four handlers.
            /// </summary>
            public override void InitModels()
            {
                _scadenziarioModel = new ScadenziarioModel();

                _scadenziarioModel.OnGetElencoClientiCompleted += new ScadenziarioModel.ScadenziarioClientiEventHandler(_scadenziarioModel_OnGetAnagraficheClientiCompleted);
                _scadenziarioModel.OnGetElencoFornitoriCompleted += new ScadenziarioModel.ScadenziarioFornitoriEventHandler(_scadenziarioModel_OnGetAnagraficheFornitoriCompleted);

                _anagraficheModel = new AnagraficaModel();

                _anagraficheModel.OnGetElencoClientiCompleted += new AnagraficaModel.AnagraficheClientiEventHandler(_anagraficheModel_OnGetAnagraficheClientiCompleted);
                _anagraficheModel.OnGetElencoFornitoriCompleted += new AnagraficaModel.AnagraficheFornitoriEventHandler(_anagraficheModel_OnGetAnagraficheFornitoriCompleted);

                AddBaseModel(_scadenziarioModel);
                AddBaseModel(_anagraficheModel);

                base.InitModels();
            }

            protected override void RefreshViewModelCommandsConditioned() { }

            protected override void RefreshViewModelCommandsUnConditioned()
            {
                RaiseCanExecuteForCommand(SelectionAnagraficaAChangedCommand);
                RaiseCanExecuteForCommand(SelectionAnagraficaDaChangedCommand);
            }

            /// <summary>
            /// Called from LoadDataFromInput only after the first LoadInitialData, so the property
            /// sets made while seeding do not pass through the handler.
            /// </summary>
            private void AttachPropertyChanged()
            {
                this.PropertyChanged += new PropertyChangedEventHandler(UCScadenzeStampaElencoViewModel_PropertyChanged);
            }

            private void DettachPropertyChanged()
            {
                this.PropertyChanged -= new PropertyChangedEventHandler(UCScadenzeStampaElencoViewModel_PropertyChanged);
            }

            /// <summary>
            /// The names must match the strings passed to OnPropertyChanged, so renaming a filter
            /// property means updating this array. GridVisibility is not listed, which keeps its
            /// own notification from re-entering this handler.
            /// </summary>
            void UCScadenzeStampaElencoViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                string[] propertiesChanged = new string[]{
                    "bdAnagraficaDa", "bdAnagraficaA",
                    "TmpDtFrom", "TmpDtTo", "TmpDtFromScadenza", "TmpDtToScadenza", 
                    "IsOnlyRiba", "ExcludeNC"
                };

                if (propertiesChanged.Contains(e.PropertyName)) 
                {
                    this.GridVisibility = "Hidden";
                }                
            }

            /// <summary>
            /// Detaches the handler before base.Close so no further property changes toggle the
            /// grid.
            /// </summary>
            public override void Close()
            {
                DettachPropertyChanged();
                base.Close();
            }

            public override void DestroyModels()
            {
                _scadenziarioModel.OnGetElencoClientiCompleted -= new ScadenziarioModel.ScadenziarioClientiEventHandler(_scadenziarioModel_OnGetAnagraficheClientiCompleted);
                _scadenziarioModel.OnGetElencoFornitoriCompleted -= new ScadenziarioModel.ScadenziarioFornitoriEventHandler(_scadenziarioModel_OnGetAnagraficheFornitoriCompleted);
                _anagraficheModel.OnGetElencoClientiCompleted -= new AnagraficaModel.AnagraficheClientiEventHandler(_anagraficheModel_OnGetAnagraficheClientiCompleted);
                _anagraficheModel.OnGetElencoFornitoriCompleted -= new AnagraficaModel.AnagraficheFornitoriEventHandler(_anagraficheModel_OnGetAnagraficheFornitoriCompleted);

                base.DestroyModels();
            }

        #endregion BaseViewModel

        #region Events Handlers

            /// <summary>
            /// BeginInvoke at Send priority queues the handler on the view model's dispatcher, so
            /// PbLista, GridVisibility and IsBusy change on that thread whatever thread raised the
            /// event.
            /// </summary>
            private void _scadenziarioModel_OnGetAnagraficheClientiCompleted(object sender, ScadenziarioEventArgs ae)
            {
                Dispatcher.BeginInvoke(new HandlerScadenziarioClientiComplete(OnGetAnagraficheClientiComplete), System.Windows.Threading.DispatcherPriority.Send, new object[] { ae });
            }

            private void _scadenziarioModel_OnGetAnagraficheFornitoriCompleted(object sender, ScadenziarioEventArgs ae)
            {
                // Uses the customer delegate type; its signature matches, so it binds to the
                // ScadenziarioEventArgs overload for suppliers.
                Dispatcher.BeginInvoke(new HandlerScadenziarioClientiComplete(OnGetAnagraficheFornitoriComplete), System.Windows.Threading.DispatcherPriority.Send, new object[] { ae });
            }

            private void _anagraficheModel_OnGetAnagraficheClientiCompleted(object sender, AnagraficheEventArgs ae)
            {
                Dispatcher.BeginInvoke(new HandlerAnagraficheClientiComplete(OnGetAnagraficheClientiComplete), System.Windows.Threading.DispatcherPriority.Send, new object[] { ae });
            }

            private void _anagraficheModel_OnGetAnagraficheFornitoriCompleted(object sender, AnagraficheEventArgs ae)
            {
                // Same delegate-type reuse; it binds to the AnagraficheEventArgs supplier
                // overload.
                Dispatcher.BeginInvoke(new HandlerAnagraficheClientiComplete(OnGetAnagraficheFornitoriComplete), System.Windows.Threading.DispatcherPriority.Send, new object[] { ae });
            }

            /// <summary>
            /// Builds a deferred query: it drops entries whose ScaSaldato is true and applies each
            /// optional filter only when its input is set. A null Elenco makes Where throw
            /// ArgumentNullException.
            /// </summary>
            private void FiltraAnagrafiche(IEnumerable<Scadenziario> Elenco)
            {
                var fltElenco = Elenco.Where(p => !p.ScaSaldato);

                // Dalla anagrafica
                if (!String.IsNullOrWhiteSpace(bdAnagraficaDa))
                {
                    // Inclusive lower bound on the trimmed name, compared ordinally, so uppercase
                    // sorts before lowercase: with "B", "Bianchi" is kept and "Alfa" dropped.
                    fltElenco = fltElenco.Where(a => string.CompareOrdinal(a.RagioneSociale.Trim(), bdAnagraficaDa.Trim()) >= 0);
                }

                // Alla anagrafica
                if (!String.IsNullOrWhiteSpace(bdAnagraficaA))
                {
                    // Inclusive upper bound, also ordinal. With bound "R", "Rossi" compares
                    // greater than "R" and is excluded, so a prefix bound does not keep names that
                    // extend it.
                    fltElenco = fltElenco.Where(a => string.CompareOrdinal(a.RagioneSociale.Trim(), bdAnagraficaA.Trim()) <= 0);
                }

                // Solo riba
                if (IsOnlyRiba)
                {
                    fltElenco = fltElenco.Where(a => a.SoloRiba);
                }

                // Escludi note credito
                if (ExcludeNC)
                {
                    // Compares the stored document type string with the enum member's name.
                    fltElenco = fltElenco.Where(a => a.ScaTipoDocOrigine != TipoDocumentoEmesso.NC.ToString());
                }

                // Sorted by name, then by due date. This ordering uses the default culture-aware
                // string comparer, not the ordinal one used by the range filters.
                fltElenco = fltElenco.OrderBy(a => a.RagioneSociale).ThenBy(b => b.ScaDtScadenza);

                // The deferred filters execute here, reading bdAnagraficaDa, bdAnagraficaA and the
                // flags as they are at this moment.
                var list = fltElenco.ToArray();

                // Either branch assigns a new collection, so an empty result still raises
                // PbLista's notification and clears the grid.
                this.PbLista = list.Count() > 0 ? new ObservableCollection<Scadenziario>(list) : new System.Collections.ObjectModel.ObservableCollection<Scadenziario>();

                this.GridVisibility = "Visible";
            }

            /// <summary>
            /// Completion of FiltraRecord: re-filters the returned entries and releases the busy
            /// state it set.
            /// </summary>
            private void OnGetAnagraficheClientiComplete(ScadenziarioEventArgs ae)
            {
                this.FiltraAnagrafiche(ae.Elenco);

                IsBusy = false;
            }

            private void OnGetAnagraficheFornitoriComplete(ScadenziarioEventArgs ae)
            {
                this.FiltraAnagrafiche(ae.Elenco);

                IsBusy = false;
            }

            /// <summary>
            /// Completion of Init: supplies the name selectors, re-shows the grid and releases the
            /// busy state Init set.
            /// </summary>
            private void OnGetAnagraficheClientiComplete(AnagraficheEventArgs ae)
            {
                this.bdAnagraficheList = ae.Elenco;

                this.GridVisibility = "Visible";

                IsBusy = false;
            }

            private void OnGetAnagraficheFornitoriComplete(AnagraficheEventArgs ae)
            {
                this.bdAnagraficheList = ae.Elenco;

                this.GridVisibility = "Visible";

                IsBusy = false;
            }

        #endregion Events Handlers

        #region Public Properties

                public List<Anagrafica> bdAnagraficheList
                {
                    get { return this.anagraficheList; }
                    set
                    {
                        this.anagraficheList = value;
                        OnPropertyChanged("bdAnagraficheList");
                    }
                }

                public ObservableCollection<Scadenziario> PbLista
                {
                    get { return pbLista; }
                    set { pbLista = value; OnPropertyChanged("PbLista"); }
                }

                /// <summary>
                /// The name comes from AnagraficaPrincipale.RagioneSociale. A null selection, or
                /// one without a principal record, yields an empty name, which disables that bound
                /// in FiltraAnagrafiche; a null selection also sets the Id to 0.
                /// </summary>
                public Anagrafica bdAnagraficaDaSel
                {
                    get { return this.anagraficaDaSel; }
                    set
                    {
                        this.bdAnagraficaDa = value != null && value.AnagraficaPrincipale != null ? value.AnagraficaPrincipale.RagioneSociale : String.Empty;
                        this.bdAnagraficaDaId = value != null ? value.Id : 0;
                        this.anagraficaDaSel = value;
                        OnPropertyChanged("bdAnagraficaDaSel");
                    }
                }

                public String bdAnagraficaDa
                {
                    get { return this.anagraficaDa; }
                    set
                    {
                        this.anagraficaDa = value;
                        OnPropertyChanged("bdAnagraficaDa");
                    }
                }

                public int bdAnagraficaDaId
                {
                    get { return this.anagraficaDaId; }
                    set
                    {
                        this.anagraficaDaId = value;
                        OnPropertyChanged("bdAnagraficaDaId");
                    }
                }

                /// <summary>
                /// Mirror of bdAnagraficaDaSel for the upper bound.
                /// </summary>
                public Anagrafica bdAnagraficaASel
                {
                    get { return this.anagraficaASel; }
                    set
                    {
                        this.bdAnagraficaA = value != null && value.AnagraficaPrincipale != null ? value.AnagraficaPrincipale.RagioneSociale : String.Empty;
                        this.bdAnagraficaAId = value != null ? value.Id : 0;
                        this.anagraficaASel = value;
                        OnPropertyChanged("bdAnagraficaASel");
                    }
                }

                public String bdAnagraficaA
                {
                    get { return this.anagraficaA; }
                    set
                    {
                        this.anagraficaA = value;
                        OnPropertyChanged("bdAnagraficaA");
                    }
                }

                public int bdAnagraficaAId
                {
                    get { return this.anagraficaAId; }
                    set
                    {
                        this.anagraficaAId = value;
                        OnPropertyChanged("bdAnagraficaAId");
                    }
                }

                /// <summary>
                /// Defaults to DateTime.MinValue until seeded; CanSearch treats MinValue as an
                /// unset date.
                /// </summary>
                public DateTime TmpDtFrom
                {
                    get { return tmpDtFrom; }
                    set
                    {
                        tmpDtFrom = value;
                        OnPropertyChanged("TmpDtFrom");
                    }
                }

                public DateTime TmpDtTo
                {
                    get { return tmpDtTo; }
                    set
                    {
                        tmpDtTo = value;
                        OnPropertyChanged("TmpDtTo");
                    }
                }

                public DateTime TmpDtFromScadenza
                {
                    get { return tmpDtFromScadenza; }
                    set
                    {
                        tmpDtFromScadenza = value;
                        OnPropertyChanged("TmpDtFromScadenza");
                    }
                }

                public DateTime TmpDtToScadenza
                {
                    get { return tmpDtToScadenza; }
                    set
                    {
                        tmpDtToScadenza = value;
                        OnPropertyChanged("TmpDtToScadenza");
                    }
                }

                public string bdTitScadenze
                {
                    get { return titScadenze; }
                    set
                    {
                        titScadenze = value;
                        OnPropertyChanged("bdTitScadenze");
                    }
                }

                public string bdClienteFornitore
                {
                    get { return clienteFornitore; }
                    set
                    {
                        clienteFornitore = value;
                        OnPropertyChanged("bdClienteFornitore");
                    }
                }

        #endregion Public Properties

        #region Public Methods

                public bool CanEditAnagraficaDa
                {
                    get { return true; }
                }

                public bool CanEditAnagraficaA
                {
                    get { return true; }
                }

                /// <summary>
                /// A null parameter is ignored, so the current selection stays. A parameter that is
                /// not an Anagrafica becomes a null selection and clears the name and Id.
                /// </summary>
                public void SelectionAnagraficaDaChanged(object param)
                {
                    if (param != null)
                    {
                        this.bdAnagraficaDaSel = param as Anagrafica;
                        if (this.bdAnagraficaDaSel != null) this.bdAnagraficaDaId = this.bdAnagraficaDaSel.Id;
                    }
                }

                public void SelectionAnagraficaAChanged(object param)
                {
                    if (param != null)
                    {
                        this.bdAnagraficaASel = param as Anagrafica;
                        if (this.bdAnagraficaASel != null) this.bdAnagraficaAId = this.bdAnagraficaASel.Id;
                    }
                }
                
                /// <summary>
                /// The screen only views and prints, so saving and editing commands are disabled
                /// and their methods do nothing.
                /// </summary>
                public override bool CanSave      { get { return false; } }
			    public override bool CanAddNew    { get { return false; } }
			    public override bool CanModify    { get { return false; } }
			    public override bool CanDelete    { get { return false; } }
			    /// <summary>
			    /// At least one date pair must have both ends set, and at least one pair must be
			    /// ordered with a day of slack: From 10 Mar with To 9 Mar passes because 10 Mar
			    /// &lt;= 9 Mar + 1 day, while From 12 Mar with To 10 Mar fails. The != MaxValue
			    /// guard keeps AddDays(1) from throwing on DateTime.MaxValue.
			    /// </summary>
			    public override bool CanSearch    
                {
                    get
                    {
                        var dateValide1 = this.TmpDtFrom > DateTime.MinValue && this.TmpDtTo > DateTime.MinValue;
                        var dateValide2 = this.TmpDtFromScadenza > DateTime.MinValue && this.TmpDtToScadenza > DateTime.MinValue;

                        var dataDalOK = this.TmpDtFrom != DateTime.MinValue && this.TmpDtTo != DateTime.MaxValue ? this.TmpDtFrom <= this.TmpDtTo.AddDays(1) : true;
                        var dataDalFromScadenzaOK = this.TmpDtFromScadenza != DateTime.MinValue && this.TmpDtToScadenza != DateTime.MaxValue ? this.TmpDtFromScadenza <= this.TmpDtToScadenza.AddDays(1) : true;

                        dateValide1 = (dateValide1 || dateValide2) && (dataDalOK || dataDalFromScadenzaOK);

                        // If the base refuses, the date checks are ignored.
                        return base.CanSearch ? dateValide1 : false;
                    }
                }

                // Public Method(s)
                public override void NewRecord()        {}
			    public override void EditRecord()       {}
			    public override void SaveRecord()       {}
			    public override void DeleteRecord()     {}			

			    /// <summary>
			    /// Re-queries the service with the current dates; the completion handler then
			    /// filters and releases IsBusy. The name, RiBa and credit-note filters are applied
			    /// only locally, after the results return.
			    /// </summary>
			    public override void FiltraRecord()                          
                {
                    IsBusy = true;

                    if (this.selectedTabIndex == 0)
                    {
                        _scadenziarioModel.GetAnagraficheClientiAsync(this.TmpDtFrom, this.TmpDtTo, this.TmpDtFromScadenza, this.TmpDtToScadenza);
                    }
                    else if (this.selectedTabIndex == 1)
                    {
                        _scadenziarioModel.GetAnagraficheFornitoriAsync(this.TmpDtFrom, this.TmpDtTo, this.TmpDtFromScadenza, this.TmpDtToScadenza);
                    }
                    
                    this.seHaCercato = true; 
                }

                
                /// <summary>
                /// Re-seeds from the original InputArguments without querying the service again:
                /// RiBa, ExcludeNC and both name bounds reset, and the list passed in at open is
                /// re-filtered.
                /// </summary>
                public override void ClearFilter()      
                {
                    LoadInitialData();
                }

                /// <summary>
                /// Does nothing until a list exists. The key strings are the names the report view
                /// reads, and the list passed is the filtered one shown in the grid.
                /// </summary>
                public override void PrintRecords()
                {
                    if (this.pbLista != null)
                    {
                        var inpArg = new Dictionary<string, object>();
                        inpArg.Add("reportIenumerable", this.pbLista);
                        inpArg.Add("Rpt_Title", this.LabelNavBar);
                        inpArg.Add("Rpt_PARAM", this.IsOnlyRiba);
                        inpArg.Add("Rpt_PARAM2", this.ExcludeNC);

                        this.InstanceIUserControlByClassNameWithParam(typeof(View.UCPrintReport).FullName, inpArg, ViewModelState.None, ViewModelState.Filtered, ReportEnum.Scadenziario);
                    }
                }

                protected override void SelOperation() { }

                /// <summary>
                /// Setting IsOnlyRiba to false also clears ExcludeNC through its setter. If both
                /// list keys are present, the supplier block runs second and its mode, title and
                /// list win. Missing date keys throw KeyNotFoundException, and values of the wrong
                /// type throw InvalidCastException.
                /// </summary>
                private void LoadInitialData()
                {
                    this.IsOnlyRiba = false;
                    this.bdAnagraficaASel = null;
                    this.bdAnagraficaDaSel = null;

                    if (InputArguments.ContainsKey("REF_LISTA_SCADENZE_CLIENTI"))
                    {
                        this.bdClienteFornitore = LocRM.GetString("Cliente");
                        this.selectedTabIndex = 0;

                        this.bdTitScadenze = LocRM.GetString("bdTitScadenzeClienti");

                        this.TmpDtFrom = (DateTime)InputArguments["REF_DATA_DAL"];
                        this.TmpDtTo = (DateTime)InputArguments["REF_DATA_AL"];
                        this.TmpDtFromScadenza = (DateTime)InputArguments["REF_DATA_SCADENZA_DAL"];
                        this.TmpDtToScadenza = (DateTime)InputArguments["REF_DATA_SCADENZA_AL"];
                       
                        // The list must be an ObservableCollection of Scadenziario, or the cast
                        // throws.
                        this.FiltraAnagrafiche((ObservableCollection<Scadenziario>)InputArguments["REF_LISTA_SCADENZE_CLIENTI"]);
                    }

                    if (InputArguments.ContainsKey("REF_LISTA_SCADENZE_FORNITORI"))
                    {
                        this.bdClienteFornitore = LocRM.GetString("Fornitore");
                        this.selectedTabIndex = 1;

                        this.bdTitScadenze = LocRM.GetString("bdTitScadenzeFornitori");

                        this.TmpDtFrom = (DateTime)InputArguments["REF_DATA_DAL"];
                        this.TmpDtTo = (DateTime)InputArguments["REF_DATA_AL"];
                        this.TmpDtFromScadenza = (DateTime)InputArguments["REF_DATA_SCADENZA_DAL"];
                        this.TmpDtToScadenza = (DateTime)InputArguments["REF_DATA_SCADENZA_AL"];
                       
                        this.FiltraAnagrafiche((ObservableCollection<Scadenziario>)InputArguments["REF_LISTA_SCADENZE_FORNITORI"]);
                    }
                }

                /// <summary>
                /// Order matters: the label needs the bdClienteFornitore set during seeding, the
                /// property handler is attached only after seeding, and Init then loads the
                /// selector lists for the chosen mode.
                /// </summary>
                protected override void LoadDataFromInput()
                {                              
                    LoadInitialData();

                    SetLabelNavBar();

                    this.AttachPropertyChanged();

                    Init();
                }

                /// <summary>
                /// A call made while IsBusy is already true is skipped, so a request in flight is
                /// not duplicated.
                /// </summary>
                public override void Init()
                {                                        
                    if (!IsBusy)
                    {
                        IsBusy = true;

                        if (this.selectedTabIndex == 0)
                        {
                            _anagraficheModel.GetAnagraficheClientiAsync();
                        }
                        else if (this.selectedTabIndex == 1)
                        {
                            _anagraficheModel.GetAnagraficheFornitoriAsync();
                        }
                    }                   
                }
                #endregion Public Methods

        #region Overrides

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        /// <summary>
        /// Appends " - " and the customer or supplier label only when that label is not blank.
        /// </summary>
        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("Scadenze") + (!String.IsNullOrWhiteSpace(this.bdClienteFornitore) ? " - " + this.bdClienteFornitore : String.Empty);
        }

        #endregion Overrides
    }
}
