/*
 * View model of a search screen that lists DocumentoEmesso records dated between two bounds and
 * lets the user pick one to open, create or delete. Loading is asynchronous: LoadData sets IsBusy
 * and asks DocumentiModel for the list. The model's completion event is passed to the dispatcher,
 * where PopulateTestateDocs fills the grid, reapplies saved column filters and clears IsBusy.
 * Before another screen opens, the column filters are saved and the QueryController is disposed.
 * Init runs again on reload and when EventManager reports a change; it builds a new controller and
 * reloads the list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Mivora.Common.CommonObject;
using ObreTo.Model;
using DataGridFilterLibrary.Querying;
using ObreTo.Command;
using System.Windows;
using ObreTo.Utilities;
using ObreTo.Service;
using ObreTo.View;

namespace ObreTo.ViewModel
{
    class UCRicercaFogliLavoroViewModel : UserControlAbstractViewModel
    {

        /// <summary>
        /// Returned by GetModuleCode to identify this screen.
        /// </summary>
        public const string MODULE_CODE = "mnuRicercaFogliLavoro";
        public const string REF_FOGLILAV_SELECTED = "FogliLavSelect";

        private DocumentiModel model = null;
        /// <summary>
        /// Column filters copied out of the QueryController by EditRecord before it is disposed.
        /// PopulateTestateDocs writes them into the next controller so the grid comes back
        /// filtered, and ClearFilter empties them.
        /// </summary>
        private Dictionary<string, string> localFiltersForColumns = null;
        private DateTime tmpDtStart;
        private DateTime tmpDtEnd;
        private List<DocumentoEmesso> pbListaGrid = null;
        private DocumentoEmesso pbRecScelto = null;
        private QueryController queryControllerFDL = null;
        private ActiveCommand enterKeyCommand;

        public ActiveCommand EnterKeyCommand
        {
            get { return enterKeyCommand; }
            set { enterKeyCommand = value; }
        }
        //Params

        #region Params

        #region TmpDtStart
        /// <summary>
        /// TmpDtStart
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
        #endregion

        #region TmpDtEnd
        /// <summary>
        /// TmpDtEnd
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
        #endregion

        #region PbRecScelto
        /// <summary>
        /// PbRecScelto
        /// </summary>
        public DocumentoEmesso PbRecScelto
        {
            get
            {
                return pbRecScelto;
            }
            set
            {
                pbRecScelto = value;
                OnPropertyChanged("PbRecScelto");
                // CanEdit and CanDelete depend on the selection, so a change re-evaluates the
                // commands.
                RefreshDelegateCommand();
            }

        }
        #endregion

        #region PbListaGrid
        /// <summary>
        /// PbListaGrid
        /// </summary>
        public List<DocumentoEmesso> PbListaGrid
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

        #endregion

        /// <summary>
        /// Set by EditRecord after the detail screen opens; the next Init refreshes the tab header
        /// once and clears the flag.
        /// </summary>
        private bool isOpenOrdineLavoro = false;

        public UCRicercaFogliLavoroViewModel() : base()
        {
            InitModels();

            EditCommand = new DelegateCommand((o) => EditRecord(), (o) => CanEdit);
            NewCommand = new DelegateCommand((o) => NewRecord(), (o) => CanNew);
            DeleteCommand = new DelegateCommand((o) => DeleteRecord(), (o) => CanDelete);
            SearchCommand = new DelegateCommand((o) => LoadData(), (o) => CanSearch);
            ClearSearchCommand = new DelegateCommand((o) => ClearFilter(), (o) => CanClearSearch);
            ReloadCommand = new DelegateCommand((o) => ReloadOperation(), (o) => CanReload);
            
            EnterKeyCommand = new ActiveCommand(EnterKeyOperation);


            // The range ends today and starts on 1 January of a year derived from the user's
            // IntervalloDateRicDoc.
            TmpDtEnd = DateTime.Today;
            int annoStart = 0;
            // The setting counts years back including the current one: 0 and 1 both start in the
            // current year, and 3 starts two years earlier.
            if (Session.Instance.CurrentUser.IntervalloDateRicDoc == 0)
                annoStart = TmpDtEnd.Year;
            else annoStart = TmpDtEnd.Year - (Session.Instance.CurrentUser.IntervalloDateRicDoc - 1);
            TmpDtStart = new DateTime(annoStart, 1, 1);
        }
        #region RefreshViewModelCommands

        protected override void RefreshViewModelCommandsConditioned()
        {

        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {

        }

        #endregion

        #region InitModels
        public override void InitModels()
        {
            model = new DocumentiModel();
            model.OnGetElencoCompleted += new DocumentiModel.FogliLavoroTestateEventHandler(model_OnGetElencoCompleted);
            // Both handlers are removed in DestroyModels; until then the event source keeps a
            // reference to this view model.
            Service.EventManager.Instance.OnDocumentoEmessoChanged += new EventHandler(EventManager_OnFoglioDiLavoroChanged);

            AddBaseModel(this.model);
            base.InitModels();
        }

        private void EventManager_OnFoglioDiLavoroChanged(object sender, EventArgs e)
        {
            // A change to a document triggers a full Init: a new query controller and a fresh
            // load.
            Init();
        }


        #endregion
        /// <summary>
        /// QueryControllerFDL
        /// </summary>
        public QueryController QueryControllerFDL
        {
            get
            {
                return queryControllerFDL;
            }
            set
            {
                // The FilteringFinished handler moves from the old controller to the new one, so
                // only the current controller raises it; assigning null only detaches it.
                if (queryControllerFDL != null)
                    queryControllerFDL.FilteringFinished -= new EventHandler<EventArgs>(BaseFilteringFinished);

                queryControllerFDL = value;

                if (queryControllerFDL != null)
                    queryControllerFDL.FilteringFinished += new EventHandler<EventArgs>(BaseFilteringFinished);

                OnPropertyChanged("QueryControllerFDL");
            }

        }
        #region Init
        public override void Init()
        {
            // Each Init creates a fresh controller before loading, so filters saved in
            // localFiltersForColumns can be reapplied to it once the data arrives.
            QueryControllerFDL = new QueryController();
            LoadData();

            if (isOpenOrdineLavoro)
            {
                RefreshHeaderTabItemUC();
                isOpenOrdineLavoro = false;
            }
        }
        #endregion

        #region LoadData
        private void LoadData()
        {
            IsBusy = true;
            // The list arrives through model_OnGetElencoCompleted, so IsBusy stays true, and
            // CanSearch and CanReload stay false, until then.
            model.GetTestateFogliLavoroAsync(tmpDtStart, TmpDtEnd);

        }
        #endregion

        private void model_OnGetElencoCompleted(object sender, TestateDocEmessiEventArgs pe)
        {
            // The event args go to PopulateTestateDocs through the dispatcher at Send, its highest
            // priority, so bound properties are set on the UI thread.
            Dispatcher.BeginInvoke(new GenericEventHandler(PopulateTestateDocs), System.Windows.Threading.DispatcherPriority.Send, new object[] { pe });
        }

        private void PopulateTestateDocs(object obj)
        {
            TestateDocEmessiEventArgs e = obj as TestateDocEmessiEventArgs;
            // A missing result gives an empty list instead of null, which clears the grid.
            if (e != null && e.Elenco != null)
            {
                PbListaGrid = e.Elenco;
            }
            else {
                PbListaGrid = new List<DocumentoEmesso>();
            }

            // Saved filters are reapplied only when some exist. They are kept, not cleared, so
            // every reload reapplies them until ClearFilter runs.
            if (QueryControllerFDL != null && localFiltersForColumns != null && localFiltersForColumns.Count > 0)
            {
                QueryControllerFDL.FiltersForColumns = localFiltersForColumns;
            }
            
            IsBusy = false;
        }
        public override void Close()
        {
            // resetto i parametri
            if (PbListaGrid != null)
                PbListaGrid.Clear();

            // The handler is detached before Dispose, then the base class finishes closing.
            if (QueryControllerFDL != null)
            {
                queryControllerFDL.FilteringFinished -= BaseFilteringFinished;
                QueryControllerFDL.Dispose();
            }
            base.Close();
        }
        #region DestroyModels
        public override void DestroyModels()
        {
            // Removes the handlers added in InitModels, so a later document change no longer calls
            // Init on this instance.
            model.OnGetElencoCompleted -= model_OnGetElencoCompleted;
            Service.EventManager.Instance.OnDocumentoEmessoChanged -= EventManager_OnFoglioDiLavoroChanged;
            base.DestroyModels();
        }
        #endregion

        #region GetLabel
        public override string GetLabel()
        {
            return LocRM.GetString("UCRicFogliLav");
        }
        #endregion

        #region SetLabelNavBar
        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("UCRicFogliLav");
        }
        #endregion

        #region GetModuleCode
        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }
        #endregion
        #region CanEdit
        public override bool CanEdit
        {
            get
            {
                // Opening a record needs only read rights plus a selection, since the check uses
                // base.CanRead.
                return (base.CanRead && PbRecScelto != null);
            }
        }
        #endregion
        #region CanDelete
        public override bool CanDelete
        {
            get
            {
                // Only a record whose Stato is 0 can be deleted.
                return (base.CanDelete && PbRecScelto != null && PbRecScelto.Stato == 0);

            }
        }
        #endregion

        #region CanClearSearch
        /// <summary>
        /// CanClearSearch
        /// </summary>
        public bool CanClearSearch
        {
            get
            {
                return (!IsBusy && QueryControllerFDL != null && QueryControllerFDL.FilteredCollection != null);
            }

        }
        #endregion

        #region CanSearch
        /// <summary>
        /// CanSearch
        /// </summary>
        public bool CanSearch
        {
            get
            {
                // The start may be up to one day after the end: a start on the 11th with an end on
                // the 10th still passes, while a start on the 12th fails.
                return !IsBusy && TmpDtStart <= TmpDtEnd.AddDays(1);
            }

        }
        #endregion

        #region CanReload
        /// <summary>
        /// CanReload
        /// </summary>
        /// <returns></returns>
        public override bool CanReload
        {
            get
            {
                return !IsBusy;
            }

        }

        #endregion

        #region NewRecord
        public void NewRecord()
        {
            // Unlike EditRecord, the current column filters are not copied into
            // localFiltersForColumns before the controller is disposed.
            if (QueryControllerFDL != null)
            {
                QueryControllerFDL.Dispose();
                QueryControllerFDL = null;
            }

            // Opens the detail screen in New state with an empty parameter set.
            InstanceIUserControlByClassNameWithParam(
                typeof(UCPreventivoFoglioLavoro).FullName,
                    new Dictionary<string, object>(),
                        ViewModelState.Reload, ViewModelState.New, UCPFLState.FoglioDiLavoro);
        }
        #endregion

        #region EditRecord
        public void EditRecord()
        {
           
            if (QueryControllerFDL != null)
            {
                // Filters are saved before Dispose so PopulateTestateDocs can restore them when
                // this screen reloads.
                localFiltersForColumns = QueryControllerFDL.FiltersForColumns;
                QueryControllerFDL.Dispose();
                QueryControllerFDL = null;
            }

           // The UCFatturaDiretta screen opens only when Veicolo is set and its Id equals
           // Int32.MinValue; a null Veicolo or any other Id opens UCPreventivoFoglioLavoro. Both
           // get the record's IdTestata under idTestataDocumento, and PbRecScelto is non-null here
           // because CanEdit requires it.
           IUserControlParamEventArgs args =
                            !(PbRecScelto.Veicolo == null || PbRecScelto.Veicolo.Id != Int32.MinValue) ?
                                 new IUserControlParamEventArgs(
                                    typeof(UCFatturaDiretta).FullName,
                                        new Dictionary<string, object>
                                                { { "idTestataDocumento", PbRecScelto.IdTestata }

                                        }, ViewModelState.Reload, ViewModelState.Filtered, null) :
                                 new IUserControlParamEventArgs(
                                typeof(UCPreventivoFoglioLavoro).FullName,
                                    new Dictionary<string, object>
                                                { { "idTestataDocumento", PbRecScelto.IdTestata }

                                        }, ViewModelState.Reload, ViewModelState.Filtered, UCPFLState.FoglioDiLavoro);

            InstanceIUserControlByClassNameWithParam(args);
            isOpenOrdineLavoro = true;


        }
        #endregion
        #region ClearFilter
        public void ClearFilter()
        {
            // Clears both the live and the saved filters, so the next load doesn't reapply them.
            if (QueryControllerFDL != null)
                QueryControllerFDL.ClearFilter();

            if (localFiltersForColumns != null)
                localFiltersForColumns.Clear();


        }
        #endregion
        #region ReloadOperation
        public void ReloadOperation()
        {
            Init();
        }
        #endregion
        #region DeleteRecord
        public void DeleteRecord()
        {
            try
            {
                // The confirmation answers through the callback, and deletion happens only on Yes.
                DialogService.Show(LocRM.GetString("Elimina"),
                  LocRM.GetString("ERR_UC_CONFIRM_DELETE"), MessageBoxButton.YesNo, MessageBoxImage.Question,
                 (result) =>
                 {
                     try
                     {
                         if (result.Equals(MessageBoxResult.Yes))
                         {
                             int ret = this.model.DeleteFoglioDiLavoro(PbRecScelto.IdTestata);
                             // A negative return is an error code: Utils.GetErrorMessage turns it
                             // into a resource key, and each '|' in the translated text becomes a
                             // line break.
                             if (ret < 0)
                             {
                                 ShowMessage(LocRM.GetString(Utils.GetErrorMessage(ret)).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Hand);
                             }
                             else
                             {
                                 // On success the record leaves the list and the selection is
                                 // cleared, which re-evaluates the commands through the
                                 // PbRecScelto setter.
                                 PbListaGrid.Remove(PbRecScelto);
                                 PbRecScelto = null;
                             }
                         }
                     }
                     catch (Exception ex)
                     {
                         Session.Instance.GoLog.Trace(this, ex);
                     }
                 }
                 );
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }
        #endregion        

        #region EnterKeyOperation
        /// <summary>
        /// Searches only for Return key events that arrive wrapped in an ExtendedCommandParameter,
        /// and only when CanSearch allows it, the same guard as SearchCommand.
        /// </summary>
        private void EnterKeyOperation(object param)
        {
            var ec = param as ExtendedCommandParameter;

            if (ec != null)
            {
                try
                {
                    var eventArg = ec.EventArgs as System.Windows.Input.KeyEventArgs;
                    if (eventArg != null && eventArg.Key == System.Windows.Input.Key.Return)
                    {
                        if (CanSearch)
                        {
                            LoadData();
                        }
                    }
                }
                catch (System.Exception e)
                {
                    Session.Instance.GoLog.Trace(this, e);

                }
            }
        }
        #endregion        

    }
}
