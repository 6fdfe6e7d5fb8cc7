/*
 * View model for a search screen listing transport documents in two tabs: return notes (tab 0) and
 * DDT (tab 1). LoadData asks DocumentiModel asynchronously for the headers of the selected type
 * within the TmpDtStart–TmpDtEnd range. The completion event is marshalled to the dispatcher,
 * where PopulateTestateDocs fills the grid of the current tab and clears IsBusy. Each grid has its
 * own query controller whose FilteringFinished event is wired to BaseFilteringFinished. Opening a
 * document disposes a controller and sets isOpenDocumento; the next Init recreates the controller,
 * reloads the data, reapplies any saved DDT column filters and refreshes the tab header.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ObreTo.Model;
using Mivora.Common.CommonObject;
using ObreTo.Utilities;
using ObreTo.Command;
using ObreTo.View;
using ObreTo.Service;

namespace ObreTo.ViewModel
{
    internal class UCRicercaDDTViewModel : UserControlAbstractViewModel
    {
        #region Constants
        public const string MODULE_CODE = "";
        #endregion Constants

        #region members

        private DocumentiModel model;
        private int selectedTabIndex;
        /// <summary>
        /// Column filters taken from the DDT controller in EditRecord, reapplied by
        /// PopulateTestateDocs when not empty, and emptied by ClearFilter.
        /// </summary>
        private Dictionary<string, string> localFiltersForColumns;
        /// <summary>
        /// Start and end of the period passed to the model on each load; the constructor sets them
        /// to 1 January of the current year and today.
        /// </summary>
        private DateTime tmpDtStart;
        private DateTime tmpDtEnd;
        private List<DocumentoTrasporto> pbListaBolleResoGrid;
        private List<DocumentoTrasporto> pbListaDDTGrid;
        private DocumentoTrasporto pbRecScelto;
        private DataGridFilterLibrary.Querying.QueryController queryControllerDdt;
        private DataGridFilterLibrary.Querying.QueryController queryControllerBollaReso;

        //variabiella di classe

        private bool isOpenDocumento = false;
        #endregion memebrs

        #region Properties

        /// <summary>
        /// enterKeyCommand
        /// </summary>
        public ActiveCommand EnterKeyCommand { get; set; }

        // properties varie
        /// <summary>
        /// data di riferimento Usata per Filtrare in base ad un periodo selezionabile a video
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
        /// Data di fine nel periodo Usata per Filtrare in base ad un periodo selezionabile a video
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

        /// <summary>
        /// Indice del tab selezionato 0 Bolle Reso, 1 DDT
        /// </summary>
        public int SelectedTabIndex
        {
            get
            {
                return selectedTabIndex;
            }
            set
            {
                // Init runs only when the index actually changes, so switching from 0 to 1 reloads
                // with DDT, while setting 1 again does nothing.
                bool needToInit = true;
                try
                {
                    needToInit = selectedTabIndex != value;
                }
                catch (Exception ex)
                {
                    Service.Session.Instance.GoLog.Trace(this, ex);
                }
                selectedTabIndex = value;
                if (needToInit)
                    Init();
                OnPropertyChanged("SelectedTabIndex");
            }
        }

        /// <summary>
        /// Query Controller per la lista delle DDT
        /// </summary>
        public DataGridFilterLibrary.Querying.QueryController QueryControllerDdt
        {
            get
            {
                return queryControllerDdt;
            }
            set
            {
                // The old controller is detached before it is replaced, so a discarded controller
                // no longer calls BaseFilteringFinished; assigning null only detaches.
                if (queryControllerDdt != null)
                    queryControllerDdt.FilteringFinished -= BaseFilteringFinished;
                queryControllerDdt = value;
                if (queryControllerDdt != null)
                    queryControllerDdt.FilteringFinished += BaseFilteringFinished;
                OnPropertyChanged("QueryControllerDdt");
            }
        }

        /// <summary>
        /// Query Controller per la lista delle Bolle Reso
        /// </summary>
        public DataGridFilterLibrary.Querying.QueryController QueryControllerBollaReso
        {
            get
            {
                return queryControllerBollaReso;
            }
            set
            {
                if (queryControllerBollaReso != null)
                    queryControllerBollaReso.FilteringFinished -= BaseFilteringFinished;
                queryControllerBollaReso = value;
                if (queryControllerBollaReso != null)
                    queryControllerBollaReso.FilteringFinished += BaseFilteringFinished;
                OnPropertyChanged("QueryControllerBollaReso");
            }
        }

        /// <summary>
        /// Record del Doc di trasporto non editabile
        /// </summary>
        public DocumentoTrasporto PbRecScelto
        {
            get
            {
                return pbRecScelto;
            }
            set
            {
                pbRecScelto = value;
                OnPropertyChanged("PbRecScelto");
                // Refreshes the commands so CanEdit and CanDelete are re-evaluated against the new
                // selection.
                RefreshDelegateCommand();
            }
        }

        /// <summary>
        /// Lista dove vengono memorizzate le DDT
        /// </summary>
        public List<DocumentoTrasporto> PbListaDDTGrid
        {
            get
            {

                return pbListaDDTGrid;
            }
            set
            {
                pbListaDDTGrid = value;
                OnPropertyChanged("PbListaDDTGrid");
            }
        }
        
        public List<DocumentoTrasporto> PbListaBolleResoGrid
        {
            get
            {
                return pbListaBolleResoGrid;
            }
            set
            {
                pbListaBolleResoGrid = value;
                OnPropertyChanged("PbListaBolleResoGrid");
            }
        }


        #endregion Properties

        #region Constructor

        /// <summary>
        /// default constructor
        /// </summary>
        public UCRicercaDDTViewModel()
            : base()
        {
            // The model and its completion handler must exist before any command can trigger
            // LoadData.
            InitModels();

            // inizializzo i Commands: li inzializzo anche nelle classi figlie perchè se li dichiaro virtual
            // ed inizializzo nella mia classe base non mi vengono passati i parametri corretti
            this.EditCommand = new DelegateCommand(o => EditRecord(), o => this.CanEdit);
            this.NewCommand = new DelegateCommand(o => NewRecord(), o => this.CanNew);
            this.DeleteCommand = new DelegateCommand(o => DeleteRecord(), o => this.CanDelete);
            this.SearchCommand = new DelegateCommand(o => LoadData(), o => this.CanSearch);

            this.ClearSearchCommand = new DelegateCommand(o => ClearFilter(), o => this.CanClearSearch);
            this.ReloadCommand = new DelegateCommand(o => ReloadOperation(), o => this.CanReload);


            this.EnterKeyCommand = new ActiveCommand(EnterKeyOperation);

            TmpDtEnd = DateTime.Today;
            TmpDtStart = new DateTime(TmpDtEnd.Year, 1, 1);


        }

        /// <summary>
        /// Writes the field instead of the property, so the setter's Init is skipped and nothing
        /// loads until Init is called.
        /// </summary>
        public UCRicercaDDTViewModel(Int32 tabSelected)
            : this()
        {
            selectedTabIndex = tabSelected;
            OnPropertyChanged("SelectedTabIndex");
        }




        #endregion
        #region overrideMethods

        protected override void RefreshViewModelCommandsConditioned()
        {
        }
        protected override void RefreshViewModelCommandsUnConditioned()
        {
        }
        /// <summary>
        /// Only the DDT completion event is subscribed. PopulateTestateDocs decides which grid
        /// receives the result from the tab selected at completion time, not from the type
        /// requested.
        /// </summary>
        public override void InitModels()
        {

            model = new DocumentiModel();
            model.OnGetElencoDDTCompleted += model_OnGetElencoDDTCompleted;

            //gestione eventi
            AddBaseModel(model);
            base.InitModels();
        }

        void EventManager_OnPreventivoChanged(object sender, EventArgs e)
        {
            Init();
        }



        /// <summary>
        /// The event may arrive off the UI thread, so filling bound lists is queued on the
        /// dispatcher at Send priority.
        /// </summary>
        void model_OnGetElencoDDTCompleted(object sender, TestateDocTrasportoEventArgs pe)
        {
            // aggiornamento dati element visuali
            Dispatcher.BeginInvoke(new GenericEventHandler(this.PopulateTestateDocs),
                System.Windows.Threading.DispatcherPriority.Send, pe);
        }

        void model_OnGetElencoBolleResoCompleted(object sender, TestateDocTrasportoEventArgs pe)
        {
            // aggiornamento dati element visuali
            Dispatcher.BeginInvoke(new GenericEventHandler(this.PopulateTestateDocs),
                System.Windows.Threading.DispatcherPriority.Send, pe);
        }

        /// <summary>
        /// Ripopola il model
        /// </summary>
        void PopulateTestateDocs(object obj)
        {
            TestateDocTrasportoEventArgs res = obj as TestateDocTrasportoEventArgs;

            switch (selectedTabIndex)
            {
                case 0: //Bolle Reso
                    // A null result or list becomes an empty list, so the grid is never bound to
                    // null.
                    PbListaBolleResoGrid = ((res != null) && (res.Elenco != null)) ? res.Elenco : new List<DocumentoTrasporto>();
                    //se locallymantengo il filtro setto nel query controller per ridisegnare la coda di ricerca su di lui
                    if (QueryControllerBollaReso != null && localFiltersForColumns != null && localFiltersForColumns.Count > 0)
                    {
                        // Pushes the saved filters back into the controller so the grid redraws
                        // them after the reload.
                        QueryControllerBollaReso.FiltersForColumns = localFiltersForColumns;
                    }
                    OnPropertyChanged("PbListaBolleResoGrid");
                    break;
                case 1: //DDT
                    PbListaDDTGrid = ((res != null) && (res.Elenco != null)) ? res.Elenco : new List<DocumentoTrasporto>();
                    //se locallymantengo il filtro setto nel query controller per ridisegnare la coda di ricerca su di lui
                    if (QueryControllerDdt != null && localFiltersForColumns != null && localFiltersForColumns.Count > 0)
                    {
                        QueryControllerDdt.FiltersForColumns = localFiltersForColumns;
                    }
                    OnPropertyChanged("PbListaDDTGrid");
                    break;
            }
            // Ends the busy state that LoadData set, re-enabling search, reload and the next
            // LoadData.
            this.IsBusy = false;
        }

        /// <summary>
        /// Empties both lists, then detaches and disposes both controllers before the base close.
        /// </summary>
        public override void Close()
        {
            if (PbListaDDTGrid != null)
                PbListaDDTGrid.Clear();
            if (PbListaBolleResoGrid != null)
                PbListaBolleResoGrid.Clear();
            if (QueryControllerDdt != null)
            {
                queryControllerDdt.FilteringFinished -= BaseFilteringFinished;
                QueryControllerDdt.Dispose();
            }
            if (QueryControllerBollaReso != null)
            {
                queryControllerBollaReso.FilteringFinished -= BaseFilteringFinished;
                QueryControllerBollaReso.Dispose();
            }
            base.Close();
        }

        public override void DestroyModels()
        {
            // Undoes the subscription made in InitModels.
            model.OnGetElencoDDTCompleted -= model_OnGetElencoDDTCompleted;
            base.DestroyModels();
        }

        public override void Init()
        {
            //init del query controller
            if (QueryControllerBollaReso == null)
                QueryControllerBollaReso = new DataGridFilterLibrary.Querying.QueryController();
            if (QueryControllerDdt == null)
                QueryControllerDdt = new DataGridFilterLibrary.Querying.QueryController();



            RefreshBaseDelegateCommands();
            LoadData();
            if (isOpenDocumento)
            {
                RefreshHeaderTabItemUC();
                isOpenDocumento = false;
            }
        }

        void LoadData()
        {
            // Only one request runs at a time: IsBusy stays true until PopulateTestateDocs clears
            // it, and calls made meanwhile are ignored.
            if (!IsBusy)
            {
                this.IsBusy = true;
                this.semaforo = 1;
                // The selection is cleared before reloading, so the commands do not act on a
                // record from the previous list.
                if (PbListaDDTGrid != null)
                {
                    PbRecScelto =null;
                }
                if (PbListaBolleResoGrid != null) { 
                    PbRecScelto = null;
                }
                switch(selectedTabIndex){
                    case 0:
                        model.GetTestateDocTrasportoAsync(tmpDtStart, tmpDtEnd, TipoDocumentoTrasporto.BolleReso);
                        break;
                    case 1:
                        model.GetTestateDocTrasportoAsync(tmpDtStart, tmpDtEnd, TipoDocumentoTrasporto.DDT);
                        break;
                }
            }
        }
        #endregion overrideMethods

         #region properties

        public override string GetLabel() //Per tutte le pagine
        {
            return LocRM.GetString("UCRicDDT");
        }
        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("UCRicDDT");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }


        public override bool CanNew
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// CanSearch
        /// </summary>
        public bool CanSearch
        {
            get
            {
                // Allows a start up to one day after the end: with end at day N, a start of N+1 is
                // accepted and N+2 is not.
                return !IsBusy && TmpDtStart <= TmpDtEnd.AddDays(1);
            }
        }

        public override bool CanDelete
        {
            get
            {
                // Deletion also requires a selected document whose state is INSERITO.
                return base.CanDelete && PbRecScelto!=null && PbRecScelto.StatoDdt==StatoDdtEnum.INSERITO;
            }
        }
        public override bool CanEdit
        {
            get
            {
                // Opening a document needs only read permission and a selected record.
                return base.CanRead && this.PbRecScelto != null;
            }
        }

        public bool CanClearSearch
        {
            get
            {
                // True when either controller has a FilteredCollection, provided no load is
                // running.
                return !IsBusy && (( QueryControllerDdt != null && QueryControllerDdt.FilteredCollection != null) || (QueryControllerBollaReso != null && QueryControllerBollaReso.FilteredCollection != null));
            }
        }

        public override bool CanReload
        {
            get
            {
                return !IsBusy;
            }
        }

        #endregion

        #region operations

        public void NewRecord()
        {
            // Both controllers are disposed and set to null so the next Init builds fresh ones.
            if (QueryControllerDdt != null)
            {
                QueryControllerDdt.Dispose();
                QueryControllerDdt = null;
            }
            if (QueryControllerBollaReso != null)
            {
                QueryControllerBollaReso.Dispose();
                QueryControllerBollaReso = null;
            }
            // Opens the document control with no parameters in the New state.
            InstanceIUserControlByClassNameWithParam(typeof(UCDocumentoTrasporto).FullName, new Dictionary<String, Object>() , ViewModelState.Reload, ViewModelState.New); //Si cancella nel Dispose di UserControlAbstract

            isOpenDocumento = true;

        }

        public void EditRecord()
        {
            if (QueryControllerDdt != null)
            {
                // Filters are kept only when the DDT tab is active; on the return-note tab they
                // are set to null, so nothing is reapplied. Only the DDT controller is disposed
                // here.
                localFiltersForColumns = selectedTabIndex == 1 ? QueryControllerDdt.FiltersForColumns : null;
                QueryControllerDdt.Dispose();
                QueryControllerDdt = null;
            }
            // pbRecScelto is dereferenced without a check; through EditCommand, CanEdit ensures it
            // is set.
            InstanceIUserControlByClassNameWithParam(typeof(UCDocumentoTrasporto).FullName, new Dictionary<String, Object>() { { "idTestataDocumento", pbRecScelto.IdTestata } }, ViewModelState.Reload, ViewModelState.Filtered); //Si cancella nel Dispose di UserControlAbstract
            isOpenDocumento = true;
        }


        public void ClearFilter()
        {
            if (queryControllerDdt != null)
                queryControllerDdt.ClearFilter();
            if (queryControllerBollaReso != null)
                queryControllerBollaReso.ClearFilter();
            // Emptying the saved filters stops PopulateTestateDocs from reapplying them on the
            // next load.
            if (localFiltersForColumns != null)
                localFiltersForColumns.Clear();
        }

        /// <summary>
        /// Esegue il reload della grid
        /// </summary>
        public void ReloadOperation()
        {
            Init();
        }

        public void DeleteRecord()
        {
            try
            {
                DialogService.Show(LocRM.GetString("Elimina"),
                                    LocRM.GetString("ERR_UC_CONFIRM_DELETE"),
                                    System.Windows.MessageBoxButton.YesNo,
                                    System.Windows.MessageBoxImage.Question, result =>
                                    {
                                        try
                                        {
                                            // Runs inside the dialog callback and deletes only
                                            // when the user answers Yes; the callback has its own
                                            // try, so failures are logged there.
                                            if (result.Equals(System.Windows.MessageBoxResult.Yes))
                                            {
                                                int res = model.DeleteDocumentoTrasporto(PbRecScelto.IdTestata);
                                                // A negative result is an error code, mapped to a
                                                // localized message with "|" turned into line
                                                // breaks; the lists are left untouched.
                                                if (res < 0)
                                                {
                                                    ShowMessage(LocRM.GetString(Utils.GetErrorMessage(res)).Replace("|", Environment.NewLine),
                                                    System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);

                                                }
                                                else
                                                {
                                                    // The record is removed locally and the selection
                                                    // cleared; ReloadOperation then runs Init, which
                                                    // reloads the current tab from the model.
                                                    switch (selectedTabIndex)
                                                    {
                                                        case 0:
                                                            PbListaBolleResoGrid.Remove(PbRecScelto);
                                                            PbRecScelto = null;
                                                            break;
                                                        case 1:
                                                            PbListaDDTGrid.Remove(PbRecScelto);
                                                            PbRecScelto = null;
                                                            break;
                                                    }
                                                    ReloadOperation();
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            Service.Session.Instance.GoLog.Trace(this, ex);
                                        }

                                    });
            }
            catch (Exception ex)
            {
                Service.Session.Instance.GoLog.Trace(this, ex);
            }
        }

        /// <summary>
        /// Enter del controllo ricerca
        /// </summary>
        /// <param name="param"></param>
        private void EnterKeyOperation(object param)
        {
            if (param is ExtendedCommandParameter)
            {
                try
                {
                    System.Windows.Input.KeyEventArgs e = ((param as ExtendedCommandParameter).EventArgs) as System.Windows.Input.KeyEventArgs;
                    // Only the Return key starts a search, and only when CanSearch allows it;
                    // other keys and other parameter types are ignored.
                    if (e != null && e.Key == System.Windows.Input.Key.Return && CanSearch)
                    {
                        LoadData();
                    }
                }
                catch (Exception ex)
                {
                    Service.Session.Instance.GoLog.Trace(this, ex);
                }
            }
        }

        #endregion
    }
}
