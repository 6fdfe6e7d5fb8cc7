/*
 * Shows the receivables (tab 0, "Clienti") and payables (tab 1, "Fornitori") due-date lists in two
 * filterable grids, with totals computed under each grid. A load starts in Init, FiltraRecord or a
 * tab switch. It asks ScadenziarioModel for the selected tab's rows within the two date windows.
 * The model's completion event is marshalled back to the dispatcher, where the list property is
 * set, the totals are re-raised and IsBusy is cleared. Each grid has its own QueryController,
 * whose FilteringFinished event makes the totals recompute over the filtered rows. Opening a
 * record for edit disposes both controllers, and the next Init recreates them.
 */
using System;
using System.Windows.Input;
using System.Collections.ObjectModel;
using ObreTo.Command;
using ObreTo.Service;
using System.Windows;
using System.Windows.Threading;
using ObreTo.Utilities;
using Mivora.Common.CommonObject;
using ObreTo.Model;
using System.Collections.Generic;
using System.Windows.Controls;
using DataGridFilterLibrary.Querying;
using System.Linq;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Metodi di appoggio per il ViewModel dell'User Control che mostra la grid delle Scadenze da Elenco
    /// </summary>
    public class UCScadenzeElencoViewModel : UserControlTabAbstractViewModel
    {
        #region Constant

        public const string MODULE_CODE = "";
        /// <summary>
        /// Keys of the parameter dictionaries passed to the edit and print views; the receiving
        /// views look up values under these exact strings.
        /// </summary>
        public const string REF_ID_SCADENZA = "REF_ID_SCADENZA";
        public const string REF_LISTA_SCADENZE_CLIENTI = "REF_LISTA_SCADENZE_CLIENTI";
        public const string REF_LISTA_SCADENZE_FORNITORI = "REF_LISTA_SCADENZE_FORNITORI";
        public const string REF_DATA_DAL = "REF_DATA_DAL";
        public const string REF_DATA_AL = "REF_DATA_AL";
        public const string REF_DATA_SCADENZA_DAL = "REF_DATA_SCADENZA_DAL";
        public const string REF_DATA_SCADENZA_AL = "REF_DATA_SCADENZA_AL";
        
           
        #endregion Constant

        #region Members              

        /// <summary>
        /// Data source for both tabs; its completion events are subscribed in InitModels and
        /// removed in DestroyModels.
        /// </summary>
        private ScadenziarioModel _scadenziarioModel;
        private ActiveCommand        enterKeyCommand;

        /// <summary>
        /// Row currently selected in the grid; CanModify and EditRecord require it to be non-null.
        /// </summary>
        private Scadenziario         pbRecScelto;

        /// <summary>
        /// Last list loaded for each tab; each stays null until its first load completes, and
        /// CanPrint uses that to enable printing.
        /// </summary>
        ObservableCollection<Scadenziario> pbListaClientiGrid;
        ObservableCollection<Scadenziario> pbListaFornitoriGrid;

        /// <summary>
        /// When false, the "InShow" lists hide rows whose ScaSaldato is true; the totals ignore
        /// this flag.
        /// </summary>
        private bool                 bdIncludiScadenzeSaldate;
        /// <summary>
        /// 0 selects the receivables tab and 1 the payables tab; any other value makes loads,
        /// totals and filter counts do nothing.
        /// </summary>
        private int selectedTabIndex;

        private QueryController queryControllerClienti;
        private QueryController queryControllerFornitori;
        /// <summary>
        /// Filter windows sent to the model on every load: a document date range and a due date
        /// range, both set by InitDate at construction and on ClearFilter.
        /// </summary>
        private DateTime tmpDtFrom;
        private DateTime tmpDtTo;
        private DateTime tmpDtFromScadenza;
        private DateTime tmpDtToScadenza;
        #endregion Members

        #region Properties
    
        /// <summary>
        /// Property per la command legata ad ENTER press
        /// </summary>
        public ActiveCommand EnterKeyCommand
        {
            get { return enterKeyCommand; }
            set
            {
                enterKeyCommand = value;
            }
        }

        /// <summary>
        /// Every date setter re-raises command availability, because CanSearch depends on all four
        /// dates.
        /// </summary>
        public DateTime TmpDtFrom
        {
            get { return tmpDtFrom; }
            set
            {
                tmpDtFrom = value;
                OnPropertyChanged("TmpDtFrom");
                RefreshBaseDelegateCommands();
            }
        }

        public DateTime TmpDtTo
        {
            get { return tmpDtTo; }
            set
            {
                tmpDtTo = value;
                OnPropertyChanged("TmpDtTo");
                RefreshBaseDelegateCommands();
            }
        }

        public DateTime TmpDtFromScadenza
        {
            get { return tmpDtFromScadenza; }
            set
            {
                tmpDtFromScadenza = value;
                OnPropertyChanged("TmpDtFromScadenza");
                RefreshBaseDelegateCommands();
            }
        }

        public DateTime TmpDtToScadenza
        {
            get { return tmpDtToScadenza; }
            set
            {
                tmpDtToScadenza = value;
                OnPropertyChanged("TmpDtToScadenza");
                RefreshBaseDelegateCommands();
            }
        }

        /// <summary>
        /// Assigning the same index does not reload. A different index stores the new value and
        /// then calls Init, which loads the newly selected tab with the current date windows.
        /// </summary>
        public int SelectedTabIndex
        {
            get
            {
                return selectedTabIndex;
            }
            set
            {
                Boolean dirty = true;
                try
                {
                    dirty = (selectedTabIndex != value);
                }
                catch (Exception e)
                {
                    Session.Instance.GoLog.Trace(this, e);
                }

                selectedTabIndex = value;

                // Init reads selectedTabIndex, so the field must be assigned before this call.
                if (dirty)
                    Init();

                OnPropertyChanged("SelectedTabIndex");
            }
        }

		public QueryController QueryControllerClienti
		{
			get { return queryControllerClienti; }
			set
			{
				queryControllerClienti = value;
				OnPropertyChanged("QueryControllerClienti");
			}
		}

		public QueryController QueryControllerFornitori
		{
			get { return queryControllerFornitori; }
			set
			{
				queryControllerFornitori = value;
				OnPropertyChanged("QueryControllerFornitori");
			}
		}

        /// <summary>
        /// Also pushes the row into the base class's SelectedItemInGrid, so base selection logic
        /// and this view model see the same record.
        /// </summary>
        public Scadenziario PbRecScelto
        {
            get { return pbRecScelto; }
            set
            {
                pbRecScelto = value;
                //aggiorna la Cella Selezionata
                SelectedItemInGrid = value;
                OnPropertyChanged("PbRecScelto");
            }
        }

        /// <summary>
        /// Only the filtered views are re-raised; the underlying lists and the totals stay as they
        /// are.
        /// </summary>
        public bool BdIncludiScadenzeSaldate
        {
            get { return bdIncludiScadenzeSaldate; }
            set
            {
                bdIncludiScadenzeSaldate = value;                
                OnPropertyChanged("PbListaClientiGridInShow");
                OnPropertyChanged("PbListaFornitoriGridInShow");
            }
        }

        public override string GetLabel()
        {
            return LocRM.GetString("lblScadenzeElenco");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("lblScadenzeElenco");
        }
        /// <summary>
        /// mette in contatto l'UserControl che usa questo ViewModel con la features che ne sta alla base
        /// </summary>
        /// <returns></returns>
        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        #endregion Properties

        // Constructor

        private List<string> filtersForColumnsCli = new List<string>();
        /// <summary>
        /// Binding paths of the columns that currently hold a non-blank column filter, one list per
        /// tab; CheckFilterField maintains them and ClearFilter replaces them.
        /// </summary>
        private List<string> filtersForColumnsForn = new List<string>();
        /// <summary>
        /// Order matters: the model and its event handlers exist before the dates are set, and the
        /// commands are created last.
        /// </summary>
        public UCScadenzeElencoViewModel()
            : base()
        {
            InitModels();
            InitDate();
            InitDelegateCommand();            
        }



        /// <summary>
        /// The handlers are attached before the model is registered with the base class, so a
        /// completion raised after registration always reaches this view model.
        /// </summary>
        public override void InitModels()
        {
            /*Istanziazione Modello */
            _scadenziarioModel = new ScadenziarioModel();
            
            //agganciarsi agli eventi notificati dal Model
            _scadenziarioModel.OnGetElencoClientiCompleted
                += new ScadenziarioModel.ScadenziarioClientiEventHandler(_scadenziarioModel_OnGetAnagraficheClientiCompleted);
            _scadenziarioModel.OnGetElencoFornitoriCompleted
                += new ScadenziarioModel.ScadenziarioFornitoriEventHandler(_scadenziarioModel_OnGetAnagraficheFornitoriCompleted);
            
            AddBaseModel(_scadenziarioModel);

            base.InitModels();
        }

        /// <summary>
        /// Each command's can-execute delegate reads the matching overridden Can* property below.
        /// </summary>
        protected override void InitDelegateCommand()
        {
            EditCommand = new DelegateCommand(o => EditRecord(), o => CanModify);
            ClearSearchCommand = new DelegateCommand(o => ClearFilter(), o => CanClearSearch);
            SearchCommand = new DelegateCommand(o => FiltraRecord(), o => CanSearch);
            PrintCommand = new DelegateCommand(o => PrintRecords(), o => CanPrint);

            //command per ENTER key
            EnterKeyCommand = new ActiveCommand(EnterKeyOperation);
        }

        /// <summary>
        /// Metodo per la gestione dei cambiamenti di stato
        /// </summary>
        protected override void RefreshViewModelCommandsConditioned()
        {
        }

        /// <summary>
        /// Metodo per la gestione dei cambiamenti di stato
        /// </summary>
        protected override void RefreshViewModelCommandsUnConditioned()
        {
        }


        /// <summary>
        /// Detaches Filtering handlers so the query controllers no longer hold a reference to this
        /// view model once the tab is closed.
        /// </summary>
        public override void Close()
        {
            if (queryControllerClienti != null)
            {
                queryControllerClienti.FilteringFinished -= queryController_FilteringFinished;
            }
            if (queryControllerFornitori != null)
            {
                queryControllerFornitori.FilteringFinished -= queryController_FilteringFinished;
            }
            base.Close();
        }


        /// <summary>
        /// Removing with a new delegate instance works because delegate equality compares target
        /// and method.
        /// </summary>
        public override void DestroyModels()
        {
            //sganciarsi agli eventi notificati dal Model
            _scadenziarioModel.OnGetElencoClientiCompleted
                -= new ScadenziarioModel.ScadenziarioClientiEventHandler(_scadenziarioModel_OnGetAnagraficheClientiCompleted);
            _scadenziarioModel.OnGetElencoFornitoriCompleted
                -= new ScadenziarioModel.ScadenziarioFornitoriEventHandler(_scadenziarioModel_OnGetAnagraficheFornitoriCompleted);

            base.DestroyModels();
        }


        /// <summary>
        /// Metodo per la gestione del caricamento dati (e chiamata della procedura specifica)
        /// </summary>
        public override void Init()
        {
            // Init is skipped while a load is in progress. IsBusy is cleared only by the
            // dispatcher-side completion methods, so overlapping Init calls cannot start a second
            // request.
            if(!IsBusy)
            {
                IsBusy = true;

                // A controller that already exists is unsubscribed first, so repeated Init calls
                // never stack duplicate FilteringFinished handlers. A null controller, as left by
                // EditRecord, is recreated through the property, which notifies the bound grid.
                if (queryControllerClienti != null)
                {
                    queryControllerClienti.FilteringFinished -= queryController_FilteringFinished;
                }
                else
                {
                    QueryControllerClienti = new QueryController();
                }
                if (queryControllerFornitori != null)
                {
                    queryControllerFornitori.FilteringFinished -= queryController_FilteringFinished;
                }
                else
                {
                    QueryControllerFornitori = new QueryController();
                }

                QueryControllerClienti.FilteringFinished += queryController_FilteringFinished;
                QueryControllerFornitori.FilteringFinished += queryController_FilteringFinished;

                // Only the visible tab is loaded; the other tab's list keeps its previous value
                // until that tab is selected.
                if (selectedTabIndex == 0) _scadenziarioModel.GetAnagraficheClientiAsync(TmpDtFrom, TmpDtTo, TmpDtFromScadenza, TmpDtToScadenza);
                else if (selectedTabIndex == 1) _scadenziarioModel.GetAnagraficheFornitoriAsync(TmpDtFrom, TmpDtTo, TmpDtFromScadenza, TmpDtToScadenza);
            }            
        }

        /// <summary>
        /// TmpDtTo is set first because the other dates derive from its year. The document window
        /// runs from 1 January of the current year to today. The due window runs from the same 1
        /// January to four months after today; AddMonths clamps the day, so a day 31 becomes the
        /// last day of a shorter target month.
        /// </summary>
        private void InitDate()
        {
            TmpDtTo = DateTime.Today;
            TmpDtFrom = new DateTime(TmpDtTo.Year, 1, 1);

            TmpDtToScadenza = TmpDtTo.AddMonths(4);
            TmpDtFromScadenza = new DateTime(TmpDtTo.Year, 1, 1);            
        }


        /// <summary>
        /// The totals read FilteredCollection, so they are re-raised whenever a grid filter
        /// changes, before base handling runs.
        /// </summary>
        private void queryController_FilteringFinished(object sender, EventArgs e)
        {                      
            OnPropertyChanged("bdTotaleScaduto");
            OnPropertyChanged("bdTotaleIncassato");
            OnPropertyChanged("bdTotaleSospeso");
            BaseFilteringFinished(sender, e);
        }

        /// <summary>
        /// Computes one total from the controller's filtered rows when they exist, else from the
        /// full list Lista, else 0. In every case rows whose ScaTipoDocOrigine equals "NC" are
        /// subtracted and all other rows, including a null or empty type, are added. sType values
        /// other than the three cases also return 0.
        /// </summary>
        private decimal MakeCalc(QueryController c, IEnumerable<Scadenziario> Lista, string sType)
        {
            decimal bdTotale = 0;
            switch (sType)
            {
                // Uses only rows due strictly before today. Example: residual 100 due yesterday
                // with no type, and residual 30 due yesterday of type "NC", give 100 − 30 = 70. A
                // row due today or later is ignored.
                case "Scaduto":                    
                    if (c != null && c.FilteredCollection != null) 
                        bdTotale = c.FilteredCollection
                                    .Cast<Scadenziario>()
                                    .Where(item => (string.IsNullOrEmpty(item.ScaTipoDocOrigine) || !"NC".Equals(item.ScaTipoDocOrigine)) && item.ScaDtScadenza < DateTime.Today)
                                    .Sum(o => o.ScaImpResiduo)
                                -   c.FilteredCollection
                                    .Cast<Scadenziario>()
                                    .Where(item => "NC".Equals(item.ScaTipoDocOrigine) && item.ScaDtScadenza < DateTime.Today)
                                    .Sum(o => o.ScaImpResiduo);
                    else if (Lista != null) bdTotale = Lista
                                    .Where(item => (string.IsNullOrEmpty(item.ScaTipoDocOrigine) || !"NC".Equals(item.ScaTipoDocOrigine)) && item.ScaDtScadenza < DateTime.Today)
                                    .Sum(item => item.ScaImpResiduo)
                                    - Lista
                                    .Where(item => "NC".Equals(item.ScaTipoDocOrigine) && item.ScaDtScadenza < DateTime.Today)
                                    .Sum(item => item.ScaImpResiduo);
                    break;
                // Sums ScaImpPagato over all rows regardless of due date. Paid amounts 200 (no
                // type) and 50 ("NC") give 150.
                case "Incassato":
                    if (c != null && c.FilteredCollection != null) 
                        bdTotale = c.FilteredCollection
                                    .Cast<Scadenziario>()
                                    .Where(item => string.IsNullOrEmpty(item.ScaTipoDocOrigine) || !"NC".Equals(item.ScaTipoDocOrigine))
                                    .Sum(o => o.ScaImpPagato)
                                -  c.FilteredCollection
                                    .Cast<Scadenziario>()
                                    .Where(item => "NC".Equals(item.ScaTipoDocOrigine))
                                    .Sum(o => o.ScaImpPagato);
                    else 
                        bdTotale = (Lista != null ? Lista
                                    .Where(item => string.IsNullOrEmpty(item.ScaTipoDocOrigine) || !"NC".Equals(item.ScaTipoDocOrigine))
                                    .Sum(o => o.ScaImpPagato)
                                    -
                                    Lista
                                    .Where(item => "NC".Equals(item.ScaTipoDocOrigine))
                                    .Sum(o => o.ScaImpPagato)
                            : 0); 
                    break;
                // Sums ScaImpResiduo over all rows regardless of due date. With the Scaduto
                // example plus residual 50 due tomorrow, this gives 100 + 50 − 30 = 120.
                case "Sospeso":
                    if (c != null && c.FilteredCollection != null) 
                        bdTotale = c.FilteredCollection
                                    .Cast<Scadenziario>()
                                    .Where(item => string.IsNullOrEmpty(item.ScaTipoDocOrigine) || !"NC".Equals(item.ScaTipoDocOrigine))
                                    .Sum(o => o.ScaImpResiduo)
                                -   c.FilteredCollection
                                    .Cast<Scadenziario>()
                                    .Where(item => "NC".Equals(item.ScaTipoDocOrigine))
                                    .Sum(o => o.ScaImpResiduo);
                    else 
                        bdTotale = (Lista != null ? Lista
                                    .Where(item => string.IsNullOrEmpty(item.ScaTipoDocOrigine) || !"NC".Equals(item.ScaTipoDocOrigine))
                                    .Sum(o => o.ScaImpResiduo)
                                    -
                                    Lista
                                    .Where(item => "NC".Equals(item.ScaTipoDocOrigine))
                                    .Sum(o => o.ScaImpResiduo) 
                            : 0);
                    break;
            }
            return bdTotale;
        }


        /// <summary>
        /// Formatted with two decimals from the selected tab's controller and list. It is
        /// re-evaluated when a list is assigned or a grid filter finishes, not when
        /// BdIncludiScadenzeSaldate changes.
        /// </summary>
        public string bdTotaleScaduto
        {
            get
            {
                decimal bdTotale = 0;
                if (selectedTabIndex == 0) bdTotale = MakeCalc(queryControllerClienti, PbListaClientiGrid, "Scaduto");
                else if (selectedTabIndex == 1) bdTotale = MakeCalc(queryControllerFornitori, PbListaFornitoriGrid, "Scaduto");

                return Utils.Decimal2StringAsCurrency(bdTotale, 2);
            }
        }


        public string bdTotaleIncassato
        {
            get
            {
                decimal bdTotale = 0;
                if (selectedTabIndex == 0) bdTotale = MakeCalc(queryControllerClienti, PbListaClientiGrid, "Incassato");
                else if (selectedTabIndex == 1) bdTotale = MakeCalc(queryControllerFornitori, PbListaFornitoriGrid, "Incassato");

                return Utils.Decimal2StringAsCurrency(bdTotale, 2);
            }
        }

        public string bdTotaleSospeso
        {
            get
            {
                decimal bdTotale = 0;
                if (selectedTabIndex == 0) bdTotale = MakeCalc(queryControllerClienti, PbListaClientiGrid, "Sospeso");
                else if (selectedTabIndex == 1) bdTotale = MakeCalc(queryControllerFornitori, PbListaFornitoriGrid, "Sospeso");
                
                return Utils.Decimal2StringAsCurrency(bdTotale, 2);
            }
        }


        /* METODI PER EVENTI NOTIFICATI DAL MODELLO */
        public delegate void HandlerScadenziarioClientiComplete(ScadenziarioEventArgs ae);

        /// <summary>
        /// Runs in whatever context the model raises the event. It expects ae.Elenco to be non-null
        /// and fills each row's localized report label from its SaldatoKey before handing the list
        /// to the dispatcher.
        /// </summary>
        private void _scadenziarioModel_OnGetAnagraficheClientiCompleted(object sender, ScadenziarioEventArgs ae)
        {
            foreach (Scadenziario s in ae.Elenco)
            {
                s.LocalizedTypeForReport = LocRM.GetString(s.SaldatoKey);
            }
            
            //per stare sul thread corretto
            Dispatcher.BeginInvoke(new HandlerScadenziarioClientiComplete(OnGetAnagraficheClientiComplete), DispatcherPriority.Send, ae);
        }

        private void _scadenziarioModel_OnGetAnagraficheFornitoriCompleted(object sender, ScadenziarioEventArgs ae)
        {
            foreach (Scadenziario s in ae.Elenco)
            {
                s.LocalizedTypeForReport = LocRM.GetString(s.SaldatoKey);
            }

            //per stare sul thread corretto
            Dispatcher.BeginInvoke(new HandlerScadenziarioClientiComplete(OnGetAnagraficheFornitoriComplete), DispatcherPriority.Send, ae);
        }

        /// <summary>
        /// Runs on the UI thread. Assigning the list raises the grid, totals and filtered-view
        /// notifications, and clearing IsBusy re-enables Init.
        /// </summary>
        private void OnGetAnagraficheClientiComplete(ScadenziarioEventArgs ae)
        {
            PbListaClientiGrid = ae.Elenco;

            IsBusy = false;
        }

        private void OnGetAnagraficheFornitoriComplete(ScadenziarioEventArgs ae)
        {
            PbListaFornitoriGrid = ae.Elenco;

            IsBusy = false;
        }

        public ObservableCollection<Scadenziario> PbListaClientiGrid
        {
            get { return pbListaClientiGrid; }
            set
            {
                pbListaClientiGrid = value;
                OnPropertyChanged("PbListaClientiGrid");
                OnPropertyChanged("bdTotaleScaduto");
                OnPropertyChanged("bdTotaleIncassato");
                OnPropertyChanged("bdTotaleSospeso");
                OnPropertyChanged("PbListaClientiGridInShow");
            }
        }
        /// <summary>
        /// When settled rows are hidden, every read builds a new collection from the stored list,
        /// so items added to that copy do not reach PbListaClientiGrid. Yields null while no list
        /// has been loaded.
        /// </summary>
        public ObservableCollection<Scadenziario> PbListaClientiGridInShow
        {
            get 
            {
                return BdIncludiScadenzeSaldate ? PbListaClientiGrid : (PbListaClientiGrid != null ? new ObservableCollection<Scadenziario>(PbListaClientiGrid.Where(s => !s.ScaSaldato)) : null);
            }
        }

        public ObservableCollection<Scadenziario> PbListaFornitoriGrid
        {
            get { return pbListaFornitoriGrid; }
            set
            {
                pbListaFornitoriGrid = value;
                OnPropertyChanged("PbListaFornitoriGrid");
                OnPropertyChanged("bdTotaleScaduto");
                OnPropertyChanged("bdTotaleIncassato");
                OnPropertyChanged("bdTotaleSospeso");
                OnPropertyChanged("PbListaFornitoriGridInShow");
            }
        }
        public ObservableCollection<Scadenziario> PbListaFornitoriGridInShow
        {
            get
            {
                return BdIncludiScadenzeSaldate ? PbListaFornitoriGrid : (PbListaFornitoriGrid != null ? new ObservableCollection<Scadenziario>(PbListaFornitoriGrid.Where(s => !s.ScaSaldato)) : null);
            }
        }
        /// <summary>
        /// Updates list from the controller's current column filter only. A column with a non-blank
        /// query string is added once, and a listed column whose query string is blank is removed.
        /// Calling it with filter A set, then filter B set, gives a count of 2; clearing A later
        /// gives 1. Returns the resulting count.
        /// </summary>
        private int CheckFilterField(QueryController qc, List<string> list)
        {
            if (qc != null && qc.ColumnFilterData != null && qc.ColumnFilterData.ValuePropertyBindingPath != null)
            {
                if (!list.Contains(qc.ColumnFilterData.ValuePropertyBindingPath) && !string.IsNullOrWhiteSpace(qc.ColumnFilterData.QueryString))
                {
                    list.Add(qc.ColumnFilterData.ValuePropertyBindingPath);
                }
                else if (list.Contains(qc.ColumnFilterData.ValuePropertyBindingPath) && string.IsNullOrWhiteSpace(qc.ColumnFilterData.QueryString))
                {
                    list.Remove(qc.ColumnFilterData.ValuePropertyBindingPath);
                }
            }
            return list.Count();
        }

        #region abilitazione controlli

        /// <summary>
        /// Evaluating this property mutates the per-tab filter list through CheckFilterField.
        /// Clearing is allowed when not busy and either a column filter is tracked or the base
        /// class allows it.
        /// </summary>
        public override Boolean CanClearSearch
        {
            get 
            {
                int numFilters = 0;
                try
                {
                    switch (selectedTabIndex)
                    {
                        case 0:
                            numFilters = CheckFilterField(queryControllerClienti, filtersForColumnsCli);
                            break;
                        case 1:
                            numFilters = CheckFilterField(queryControllerFornitori, filtersForColumnsForn);
                            break;

                    }
                }
                catch (Exception e)
                {
                    Session.Instance.GoLog.Trace(this, e);
                }
                return !IsBusy && (numFilters > 0 || base.CanClearSearch); 
            } 
        }

        /// <summary>
        /// Editing also needs a selected row, since EditRecord reads its ScaId.
        /// </summary>
        public override Boolean CanModify
        {
            get { return base.CanModify && pbRecScelto != null; }
        }

        /// <summary>
        /// True once the selected tab's list has been loaded, even if it is empty; any index other
        /// than 0 is treated as the payables tab.
        /// </summary>
        public override Boolean CanPrint
        {
            get { return base.CanPrint && (selectedTabIndex == 0 ? pbListaClientiGrid != null 
                : pbListaFornitoriGrid != null); }
        }

        public override Boolean CanAddNew
        {
            get
            {
                return false;
            }
        }

        public override Boolean CanSave
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// At least one date pair must be set above DateTime.MinValue. Within a pair, From may be
        /// at most one day after To: From = To + 1 day passes, From = To + 2 days fails. Search is
        /// allowed if either pair passes. The MaxValue check keeps AddDays(1) from overflowing.
        /// </summary>
        public override Boolean CanSearch
        {
            get
            {
                bool valid = (TmpDtFrom > DateTime.MinValue && TmpDtTo > DateTime.MinValue) || (TmpDtFromScadenza > DateTime.MinValue && TmpDtToScadenza > DateTime.MinValue);
                bool coerentData = TmpDtFrom != DateTime.MinValue && TmpDtTo != DateTime.MaxValue ? TmpDtFrom <= TmpDtTo.AddDays(1) : true;
                bool coerentScadenza = TmpDtFromScadenza != DateTime.MinValue && TmpDtToScadenza != DateTime.MaxValue ? TmpDtFromScadenza <= TmpDtToScadenza.AddDays(1) : true;
                valid = valid && (coerentData || coerentScadenza);
                return !base.CanSearch ? false : valid;
            }
        }

        #endregion abilitazione controlli

        #region Commands

        public override void NewRecord()
        {
        }

        /// <summary>
        /// Before navigating, both query controllers are detached, disposed and set to null through
        /// their properties. The next Init then builds fresh controllers and subscribes them.
        /// </summary>
        public override void EditRecord()
        {
            if (pbRecScelto != null)
            {
                
                if (QueryControllerClienti != null)
                {
                    QueryControllerClienti.FilteringFinished -= queryController_FilteringFinished;
                    QueryControllerClienti.Dispose();
                    QueryControllerClienti = null;
                }
                if (QueryControllerFornitori != null)
                {
                    QueryControllerFornitori.FilteringFinished -= queryController_FilteringFinished;
                    QueryControllerFornitori.Dispose();
                    QueryControllerFornitori = null;
                }

                // Opens the single-record view keyed by REF_ID_SCADENZA, in the Reload and
                // Selected states.
                InstanceIUserControlByClassNameWithParam(
                    typeof(ObreTo.View.UCScadenze).FullName,
                    new Dictionary<string, object>()
                    {
                        {REF_ID_SCADENZA, PbRecScelto.ScaId}
                    },
                    ViewModelState.Reload,
                    ViewModelState.Selected);

                seEditRecord = true;
                seNewRecord = false;
            }
        }

        public override void SaveRecord()
        {
        }

        public override void DeleteRecord()
        {
        }

        /// <summary>
        /// Unlike Init, this does not check IsBusy before starting a load; the completion handler
        /// for the tab clears the flag.
        /// </summary>
        public override void FiltraRecord()
        {
            IsBusy = true;
            if (selectedTabIndex == 0) _scadenziarioModel.GetAnagraficheClientiAsync(TmpDtFrom, TmpDtTo, TmpDtFromScadenza, TmpDtToScadenza);
            else if (selectedTabIndex == 1) _scadenziarioModel.GetAnagraficheFornitoriAsync(TmpDtFrom, TmpDtTo, TmpDtFromScadenza, TmpDtToScadenza);
            seHaCercato = true;
        }

        /// <summary>
        /// Resets only the selected tab's tracked filters and grid filter, restores the default
        /// dates and reloads. seHaCercato ends false because it is set after FiltraRecord sets it
        /// to true.
        /// </summary>
        public override void ClearFilter()
        {
            try
            {
                switch (selectedTabIndex)
                {
                    case 0:
                        filtersForColumnsCli = new List<string>();
                        if (queryControllerClienti != null)
                            queryControllerClienti.ClearFilter();
                        break;
                    case 1:
                        filtersForColumnsForn = new List<string>();
                        if (queryControllerFornitori != null)
                            queryControllerFornitori.ClearFilter();
                        break;

                }
            }
            catch (Exception e)
            {
                Session.Instance.GoLog.Trace(this, e);
            }
            InitDate();
            FiltraRecord();
            seHaCercato = false;
        }

        /// <summary>
        /// Passes the full loaded list of the selected tab, including settled rows, plus the four
        /// date bounds. The list key tells the print view which side it received.
        /// </summary>
        public override void PrintRecords()
        {
            if (selectedTabIndex == 0)
            {
                InstanceIUserControlByClassNameWithParam(
                    typeof(ObreTo.View.UCScadenzeStampaElenco).FullName,
                    new Dictionary<string, object>()
                    {
                        {REF_LISTA_SCADENZE_CLIENTI, PbListaClientiGrid},
                        {REF_DATA_DAL, tmpDtFrom},
                        {REF_DATA_AL, tmpDtTo},
                        {REF_DATA_SCADENZA_DAL, tmpDtFromScadenza},
                        {REF_DATA_SCADENZA_AL, tmpDtToScadenza}
                    },
                    ViewModelState.New,
                    ViewModelState.Selected);
            }
            if (selectedTabIndex == 1)
            {
                InstanceIUserControlByClassNameWithParam(
                    typeof(ObreTo.View.UCScadenzeStampaElenco).FullName,
                    new Dictionary<string, object>()
                    {
                        {REF_LISTA_SCADENZE_FORNITORI, PbListaFornitoriGrid},
                        {REF_DATA_DAL, tmpDtFrom},
                        {REF_DATA_AL, tmpDtTo},
                        {REF_DATA_SCADENZA_DAL, tmpDtFromScadenza},
                        {REF_DATA_SCADENZA_AL, tmpDtToScadenza}
                    },
                    ViewModelState.New,
                    ViewModelState.Selected);
            }

            seEditRecord = true;
            seNewRecord = false;
        }
        #endregion Commands

        protected override void SelOperation()
        {
        }

        /// <summary>
        /// Starts a search only for the Return key and only when CanSearch allows it. Any other
        /// parameter or event type is ignored, and exceptions are logged rather than rethrown.
        /// </summary>
        private void EnterKeyOperation(object param)
        {
            ExtendedCommandParameter commandParameter = param as ExtendedCommandParameter;
            if (commandParameter != null)
            {
                try
                {
                    KeyEventArgs evArgs = commandParameter.EventArgs as KeyEventArgs;
                    if (evArgs != null
                        && evArgs.Key == Key.Return
                        && CanSearch)
                    {
                        FiltraRecord();
                    }
                }
                catch (Exception e)
                {
                    Session.Instance.GoLog.Trace(this, e);
                }
            }
        }
    }
}
