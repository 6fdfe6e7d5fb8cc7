/*
 * Drives the search screen for preventivi: it loads a list of Preventivo records for a date range,
 * keeps the grid's column filters, and opens or deletes the selected record. The constructor calls
 * InitModels, which hooks the model's list-loaded event and a global change event, builds the
 * commands and sets the default date range. Init, LoadData and PopulateTestateDocs run in that
 * order: Init creates a fresh QueryController and calls LoadData. LoadData sets IsBusy and starts
 * the async fetch. The completion is marshalled to the Dispatcher, where PopulateTestateDocs fills
 * the grid, reapplies saved column filters and clears IsBusy. EditRecord saves the filters before
 * leaving, so a later reload can restore them.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using DataGridFilterLibrary.Querying;
using Mivora.Common.CommonObject;
using ObreTo.View;
using ObreTo.Command;
using ObreTo.Utilities;
using ObreTo.Service;
using ObreTo.Model;

namespace ObreTo.ViewModel
{
    internal class UCRicercaPreventiviViewModel : UserControlAbstractViewModel
    {        
        /// <summary>
        /// The value GetModuleCode returns for this screen.
        /// </summary>
        public const String MODULE_CODE = "mnuRicercaPreventivi";

        #region Reference
        public const String REF_PREV_SELECTED = "PrevSelect";
        #endregion
        
        #region Fields
        //model
        private PreventiviModel model;

        //per salvataggio filtri colonne
        private Dictionary<string, string> localFiltersForColumns;

        //datapicker
        private DateTime tmpDtStart;
        private DateTime tmpDtEnd;

        //Liste da visualizzare        
        private List<Preventivo> pbListaGrid;
        
        //selezioni
        private Preventivo pbRecScelto;

        //filtro
        private QueryController queryControllerPreventivi;

        /// <summary>
        /// it defines the command triggered by the keyboard enter
        /// </summary>
        private ActiveCommand _enterKeyCommand;        
        #endregion

        #region Properties

            #region Methods
            /// <summary>
            /// it defines the command triggered by the keyboard enter
            /// </summary>
            public ActiveCommand EnterKeyCommand
            {
                get { return _enterKeyCommand; }
                set { _enterKeyCommand = value; }
            }
            #endregion

        /// <summary>
        /// Gets and sets the TmpDtStart
        /// </summary>
        public DateTime TmpDtStart
        {
            get
            {
                return tmpDtStart;
            }
            set
            {
                tmpDtStart = value;
                OnPropertyChanged("TmpDtStart");
            }
        }

        /// <summary>
        /// Gets and sets the TmpDtEnd
        /// </summary>
        public DateTime TmpDtEnd
        {
            get
            {
                return tmpDtEnd;
            }
            set
            {
                tmpDtEnd = value;
                OnPropertyChanged("TmpDtEnd");
            }
        }
        
        public QueryController QueryControllerPreventivi
        {
            get
            {
                return queryControllerPreventivi;
            }
            set
            {
                // Moving the FilteringFinished subscription from the old controller to the new one
                // means only the current controller reaches BaseFilteringFinished; null is
                // accepted and leaves nothing subscribed.
                if (queryControllerPreventivi != null) queryControllerPreventivi.FilteringFinished -= BaseFilteringFinished;                
                queryControllerPreventivi = value;
                if (queryControllerPreventivi != null) queryControllerPreventivi.FilteringFinished += BaseFilteringFinished;                                
                OnPropertyChanged("QueryControllerPreventivi");
            }
        }

        /// <summary>
        /// Gets and sets the PbRecScelto.
        /// </summary>
        public Preventivo PbRecScelto
        {
            get
            {
                return pbRecScelto;
            }
            set
            {
                pbRecScelto = value;
                OnPropertyChanged("PbRecScelto");
                // CanEdit and CanDelete depend on the selection, so RefreshDelegateCommand is
                // called after each change.
                RefreshDelegateCommand();
            }
        }

        /// <summary>
        /// Gets and sets the PbListaGrid.
        /// </summary>
        public List<Preventivo> PbListaGrid
        {
            get
            {
                return pbListaGrid;
            }
            set
            {
                pbListaGrid = value;
                OnPropertyChanged("PbListaGrid");
            }
        }
        #endregion

        /// <summary>
        /// Set by EditRecord after it opens a record; the next Init refreshes the tab header once
        /// and resets it.
        /// </summary>
        private Boolean isOpenPreventivo = false;

        #region .ctor
        /// <summary>
        /// Constructor
        /// </summary>
        public UCRicercaPreventiviViewModel()
        {
            InitModels();
            // Each lambda ignores the command parameter, and each Can property is read at query
            // time, so command state follows IsBusy and the current selection.
            EditCommand = new DelegateCommand((object o) => EditRecord(), (object o) => CanEdit);
            NewCommand = new DelegateCommand((object o) => NewRecord(), (object o) => CanNew);
            DeleteCommand = new DelegateCommand((object o) => DeleteRecord(), (object o) => CanDelete);
            SearchCommand = new DelegateCommand((object o) => LoadData(), (object o) => CanSearch);
            ClearSearchCommand = new DelegateCommand((object o) => ClearFilter(), (object o) => CanClearSearch);
            ReloadCommand = new DelegateCommand((object o) => ReloadOperation(), (object o) => CanReload);            
            EnterKeyCommand = new ActiveCommand(EnterKeyOperation);
            TmpDtEnd = DateTime.Today;
            // Builds a range of whole calendar years that ends today: with current year Y, an
            // IntervalloDateRicDoc of 0 or 1 starts on 1 January of Y, and 3 starts on 1 January
            // of Y-2, covering three years.
            int StartYear = Session.Instance.CurrentUser.IntervalloDateRicDoc == 0 ? TmpDtEnd.Year : TmpDtEnd.Year - (Session.Instance.CurrentUser.IntervalloDateRicDoc - 1);
            TmpDtStart = new DateTime(StartYear, 1, 1);            
        }
        #endregion

        #region Command
        protected override void RefreshViewModelCommandsConditioned()
        {
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
        }
        #endregion

        #region Methods

        public override void InitModels()
        {
            //model controller list
            model = new PreventiviModel();
            // The model's list result arrives through this event instead of a return value from
            // GetElencoAsync.
            model.OnGetElencoCompleted += new PreventiviModel.PreventiviEventHandler(model_OnGetElencoCompleted);
            
            // A global notification; whenever it fires, Init rebuilds the filter controller and
            // reloads the list.
            ObreTo.Service.EventManager.Instance.OnPreventivoChanged += new EventHandler(EventManager_OnPreventivoChanged);

            AddBaseModel(model);
            base.InitModels();
        }

        void EventManager_OnPreventivoChanged(object sender, EventArgs e)
        {
            Init();          
    
        }
        
        /// <summary>
        /// Trigger on GetElenco Complete
        /// </summary>
        void model_OnGetElencoCompleted(object sender, Utilities.PreventiviEventArgs pe)
        {
            // Send is the highest Dispatcher priority, so the list is applied on the UI thread
            // ahead of other queued work.
            Dispatcher.BeginInvoke(new GenericEventHandler(PopulateTestateDocs), System.Windows.Threading.DispatcherPriority.Send, pe);
        }

        /// <summary>
        /// Invoked after GetElenco Complete
        /// </summary>        
        private void PopulateTestateDocs(object obj)
        {

            // A missing event or missing Elenco yields an empty list, so PbListaGrid is not left
            // null after a load.
            PreventiviEventArgs e = obj as PreventiviEventArgs;
            if (e != null &&
                e.Elenco != null)
            {
                PbListaGrid = e.Elenco;
            }
            else
            {
                PbListaGrid = new List<Preventivo>();
            }

            // Filters saved by EditRecord are put back only when the dictionary is non-empty and a
            // controller exists.
            if (QueryControllerPreventivi != null && localFiltersForColumns != null && localFiltersForColumns.Count > 0)
            {
                QueryControllerPreventivi.FiltersForColumns = localFiltersForColumns;                
            }

            // Clearing IsBusy here re-enables Search, ClearSearch and Reload, whose Can properties
            // all check it.
            IsBusy = false;
        }


        /// <summary>
        /// Close view model 
        /// </summary>
        public override void Close()
        {
            // Before the base close runs, the controller's event subscription is removed and the
            // controller is disposed.
            if (PbListaGrid != null) PbListaGrid.Clear();            
            if (QueryControllerPreventivi != null)
            {
                queryControllerPreventivi.FilteringFinished -= BaseFilteringFinished;
                QueryControllerPreventivi.Dispose();
            }
            base.Close();
        }

        /// <summary>
        /// Destroy the Service
        /// </summary>
        public override void DestroyModels()
        {
            // A new delegate built on the same method and target compares equal, so these removals
            // detach the handlers added in InitModels.
            model.OnGetElencoCompleted -= new PreventiviModel.PreventiviEventHandler(model_OnGetElencoCompleted);
            ObreTo.Service.EventManager.Instance.OnPreventivoChanged -= new EventHandler(EventManager_OnPreventivoChanged);
            
            base.DestroyModels();
        }


        public override void Init()
        {
            //init missings variables
            QueryControllerPreventivi = new QueryController();
            // A new QueryController replaces any previous one, and the setter moves the
            // FilteringFinished subscription to it.
            LoadData();

            // The flag makes the tab-header refresh happen only on the first Init after a record
            // was opened.
            if (isOpenPreventivo)
            {
                RefreshHeaderTabItemUC();
                isOpenPreventivo = false;
            }
        }

        /// <summary>
        /// Call the service LoadData
        /// </summary>
        private void LoadData()
        {
            IsBusy = true;
            // The call returns before the data arrives; IsBusy stays true until
            // PopulateTestateDocs runs.
            model.GetElencoAsync(tmpDtStart, tmpDtEnd);
        }


        public override string GetLabel()
        {
            return LocRM.GetString("UCRicPrev");
        }
        
        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("UCRicPrev");
        }

        public override String GetModuleCode()
        {
            return MODULE_CODE;
        }
        #endregion

        #region Command CanExecute

        /// <summary>
        /// Determines whether the Search is possible
        /// </summary>
        /// <returns></returns>
        public Boolean CanSearch
        {
            get {
                // The start may fall up to one day after the end: with an end of day D at
                // midnight, a start of D+1 passes and D+2 fails.
                return (!IsBusy && tmpDtStart <= tmpDtEnd.AddDays(1));
            }
        }

        /// <summary>
        /// Determines whether the Delete Command is possible
        /// </summary>
        public override Boolean CanDelete
        {
            get
            {
                // Beyond the base permission, deletion needs a selected record whose Stato is 0.
                return (base.CanDelete && pbRecScelto != null && pbRecScelto.Stato == 0);
            }
        }

        /// <summary>
        /// Determines whether the Edit is possible
        /// </summary>
        public override Boolean CanEdit
        {
            get
            {
                // Opening a record for editing checks the base read permission, not a separate
                // edit permission.
                return (base.CanRead && pbRecScelto != null);
            }
        }        

        /// <summary>
        /// Determines whether the ClearFilter is possible
        /// </summary>
        public Boolean CanClearSearch
        {
            get
            {
                // Clearing is allowed only once a controller exists and has produced a filtered
                // collection.
                return (!IsBusy &&
                        QueryControllerPreventivi != null &&
                        QueryControllerPreventivi.FilteredCollection != null);
            }
        }
        
        /// <summary>
        /// Determines whether the Reload is possible
        /// </summary>
        public override Boolean CanReload
        {
            get
            {
                return (!IsBusy);
            }
        }
        #endregion

        #region Command method

        /// <summary>
        /// Method invoked for Creation of a new documento
        /// </summary>
        public void NewRecord()
        {
            // Unlike EditRecord, the filters are not saved here, so a later load will not restore
            // them.
            if (QueryControllerPreventivi != null)
            {
                QueryControllerPreventivi.Dispose();
                QueryControllerPreventivi = null;
            }

            // An empty parameter dictionary with ViewModelState.New opens the worksheet for a new
            // preventivo.
            InstanceIUserControlByClassNameWithParam(typeof(UCPreventivoFoglioLavoro).FullName,
                                                     new Dictionary<string, object>(),
                                                     ViewModelState.Reload,
                                                     ViewModelState.New,
                                                     UCPFLState.Preventivo);



        }

        /// <summary>
        /// Method invoked for Edit of a documento
        /// </summary>
        public void EditRecord()                       
        {
            // The column filters are copied to localFiltersForColumns before disposal, so
            // PopulateTestateDocs can reapply them on the next load.
            if (QueryControllerPreventivi != null)
            {
                //salva filtri
                localFiltersForColumns = QueryControllerPreventivi.FiltersForColumns;
                QueryControllerPreventivi.Dispose();
                QueryControllerPreventivi = null;
            }

            String UCName = typeof(UCPreventivoFoglioLavoro).FullName;
            Dictionary<String,Object> parameters = new Dictionary<string,object>();

            // pbRecScelto must be non-null; CanEdit guarantees this when the call comes through
            // EditCommand.
            parameters.Add("idTestataDocumento", pbRecScelto.IdTestata);

            // A CHIUSO record opens in the Selected state, and any other record opens in the
            // Filtered state.
            InstanceIUserControlByClassNameWithParam(
                UCName,
                parameters,
                ViewModelState.Reload,
                pbRecScelto.StatoEnum == StatoAbstractDocumento.CHIUSO ? ViewModelState.Selected : ViewModelState.Filtered,
                UCPFLState.Preventivo);
            // Makes the next Init refresh the tab header.
            isOpenPreventivo = true;
        }


        /// <summary>
        /// Method invoked for ClearFilter command
        /// </summary>
        public void ClearFilter()
        {
            // Clearing the saved copy as well keeps PopulateTestateDocs from putting old filters
            // back after the next load.
            if (queryControllerPreventivi != null) queryControllerPreventivi.ClearFilter();
            if (localFiltersForColumns != null) localFiltersForColumns.Clear();
        }


        /// <summary>
        /// Method invoked for Reload command
        /// </summary>
        public void ReloadOperation()
        {
            // A reload runs the full Init, so the filter controller is replaced and the list is
            // fetched again.
            Init();
        }
      
        /// <summary>
        /// Method invoked for Delete command
        /// </summary>
        public void DeleteRecord()
        {
            try
            {
                // The dialog reports the user's choice through the callback, so the deletion
                // happens inside the lambda.
                DialogService.Show(LocRM.GetString("Elimina"),
                                   LocRM.GetString("ERR_UC_CONFIRM_DELETE"),
                                   MessageBoxButton.YesNo,
                                   MessageBoxImage.Question,
                                   (result) =>
                                   {
                                       try
                                       {
                                           if (result.Equals(MessageBoxResult.Yes))
                                           {
                                               // DeletePreventivo is called synchronously and
                                               // reports failure as a negative code.
                                               int code = model.DeletePreventivo(pbRecScelto.IdTestata);
                                               if (code < 0)
                                               {
                                                   // The localized error text uses "|" as a line
                                                   // separator, which is turned into real line breaks.
                                                   ShowMessage(LocRM.GetString(Utils.GetErrorMessage(code)).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Error);
                                               }
                                               else
                                               {
                                                   // The record is removed before the selection is
                                                   // cleared, because Remove needs the reference.
                                                   PbListaGrid.Remove(pbRecScelto);
                                                   // List<T> raises no change notifications, so a new
                                                   // list instance is assigned to push the removal
                                                   // through PropertyChanged.
                                                   PbListaGrid = new List<Preventivo>(PbListaGrid);
                                                   PbRecScelto = null;
                                               }
                                           }
                                       }
                                       catch (Exception ex)
                                       {
                                           // Errors inside the callback are only logged and not
                                           // rethrown.
                                           Session.Instance.GoLog.Trace(this, ex);
                                       }
                                   });
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }        
        #endregion

        #region Operation

        private void EnterKeyOperation(Object param)
        {
            ExtendedCommandParameter extP;
            extP = param as ExtendedCommandParameter;
            // The command receives an ExtendedCommandParameter that wraps the raw event args; any
            // other parameter is ignored.
            if (extP != null)
            {
                try
                {
                    KeyEventArgs k = extP.EventArgs as KeyEventArgs;
                    // Only the Return key triggers a search, and only when CanSearch passes, so
                    // Enter cannot start a second load while one is running.
                    if (k != null &&
                        k.Key == Key.Return &&
                        CanSearch)
                    {
                        LoadData();                        
                    }                    
                }
                catch (Exception ex)
                {
                    Session.Instance.GoLog.Trace(this, ex);
                }
            }
        }
        #endregion
    }
}
