/*
 * Loads the warehouse article list with purchase prices through MagazzinoModel's asynchronous
 * calls, whose completion handlers pass the results to ImpostaLista, which publishes Articoli and
 * clears IsBusy. The three flag properties then derive ArticoliInShow from Articoli, and a
 * QueryController supplies column filtering over the grid; when filtering starts it raises
 * CancelEditingModeEvent. In Filtered state no initial load happens: the list comes from input
 * arguments or from a web lookup driven by the Filtro text. The single selected row in artSelected
 * drives the edit, delete, select-and-return and double-click commands. Printing asks for a sort
 * order and sends the visible or grid-filtered rows to a report view, and a global
 * warehouse-operation event reloads everything through Init.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Brite.Controls;
using DataGridFilterLibrary.Querying;
using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.View;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// ViewModels per il controllo UCMagazzinoListaArticoli
    /// </summary>
    public class UCMagazzinoListaArticoliViewModel : UserControlAbstractViewModel
    {
        #region Constants

        /// <summary>
        /// Value returned by GetModuleCode.
        /// </summary>
        public const string MODULE_CODE = "mnuCaricScaric";

        #region Reference

        /// <summary>
        /// Input key: when its value is a List&lt;Articolo&gt;, LoadDataFromInput wraps each item
        /// into ArticoloWithPrezzoAcq and uses the result as Articoli instead of a database load.
        /// </summary>
        public const string REF_LISTA_ARTICOLI = "REF_LISTA_ARTICOLI";
        /// <summary>
        /// Input key carrying the initial filter text used by the web lookup; a null value becomes
        /// an empty string.
        /// </summary>
        public const string REF_FILTRO = "REF_FILTRO";
        /// <summary>
        /// Output key under which SelOperation hands the selected article back to the calling
        /// control when this one closes.
        /// </summary>
        public const string REF_ARTICOLO_SELECTED_IN_LIST = "REF_ARTICOLO_SELECTED_IN_LIST";

        #endregion
        #endregion

        #region Variables

        #region Riferimenti a viewmodel esterni

        /// <summary>
        /// Created and subscribed in InitModels, unsubscribed in DestroyModels; it does all
        /// loading, web lookup and deletion for this view model.
        /// </summary>
        private MagazzinoModel _magazzinoModel;

        #endregion

        /// <summary>
        /// The one selected row, set by ChangeSelectedRow or DoubleClickOperation; while null,
        /// CanEdit, CanDelete and CanSel are false. Init and a successful delete reset it.
        /// </summary>
        private ArticoloWithPrezzoAcq artSelected;
        /// <summary>
        /// Either the very same instance as Articoli, when no flag excludes anything, or a filtered
        /// copy built by refreshArticoliInShow.
        /// </summary>
        private ObservableCollection<ArticoloWithPrezzoAcq> articoliInShow;
        private bool includeGiacenzaNegativa;
        private bool includeObsoleti;
        /// <summary>
        /// Only changed through QueryControllerArticoli so that the FilteringFinished subscription
        /// follows the current instance.
        /// </summary>
        private QueryController queryControllerArticoli;

        /// <summary>
        /// Raised when grid filtering starts or a column filter changes, so the view can leave edit
        /// or filter mode.
        /// </summary>
        public event EventHandler CancelEditingModeEvent;

        #endregion

        #region Properties

        #region Bd Search

        /// <summary>
        /// Reference date: before today ReloadList asks for stock as of this date, otherwise for
        /// current data; it is also the report's end date.
        /// </summary>
        public DateTime BdToDate { get; set; }
        /// <summary>
        /// Enabled only in Filtered state with a non-blank filtro; availability is re-evaluated in
        /// RefreshViewModelCommandsConditioned.
        /// </summary>
        public DelegateCommand UpdateFromWebCommand { get; private set; }
        /// <summary>
        /// Its parameter is expected to be the DataGrid itself, see ChangeSelectedRow.
        /// </summary>
        public DelegateCommand SelectionRowCommand { get; private set; }
        /// <summary>
        /// Its parameter is the clicked item. Because CanExecute is CanEdit, a double click does
        /// nothing when editing is not allowed, even if returning a selection would be.
        /// </summary>
        public DelegateCommand DoubleClickCommand { get; private set; }

        #endregion

        /// <summary>
        /// Raw result of the last load and the source of ArticoliInShow; it raises no change
        /// notification, so the view is refreshed when a flag setter recomputes ArticoliInShow.
        /// </summary>
        public ObservableCollection<ArticoloWithPrezzoAcq> Articoli { get; set; }
       
        #endregion

        #region Constructors

        /// <summary>
        /// InitModels runs first so _magazzinoModel exists before any command or load can reach it.
        /// </summary>
        public UCMagazzinoListaArticoliViewModel() 
        {
            InitModels();

            //Recupera fisicamente gli articoli dal web usando il filtro.
            UpdateFromWebCommand = new DelegateCommand(o => LoadArticlesFromWeb(), o => State == ViewModelState.Filtered && !string.IsNullOrWhiteSpace(filtro));

            //Selezione cambiata nella lista
            SelectionRowCommand = new DelegateCommand(ChangeSelectedRow, o => !IsBusy);

            //Doppio click sulla lista
            DoubleClickCommand = new DelegateCommand(DoubleClickOperation, o => CanEdit);

            //Selezione
            SelCommand = new DelegateCommand(o => SelOperation(), o => CanSel);

            //Edit
            EditCommand = new DelegateCommand(o => EditOperation(), o => CanEdit);

            //Search
            SearchCommand = new DelegateCommand(o => SearchOperation(), o => CanSearch);

            //ClearSearch
            ClearSearchCommand = new DelegateCommand(o => ClearFilter(), o => CanClearFilter);

            //Delete
            DeleteCommand = new DelegateCommand(o => DeleteOperation(), o => CanDelete);

            //New
            NewCommand = new DelegateCommand(o => NewOperation(), o => CanNew);

            //Print
            PrintCommand = new DelegateCommand(o => QuestionOnPrint(), o => CanPrint);

            //Reload
            ReloadCommand = new DelegateCommand(o => ReloadOperation(), o => CanReload);

            //Barcode
            EnterKeyCommand = new ActiveCommand(EnterKeyOperation);

            // With today's date ReloadList uses the undated query by default.
            BdToDate = DateTime.Today;
        }

        #endregion

        #region Search and Filter

        /// <summary>
        /// Search text for LoadArticlesFromWeb; set from REF_FILTRO or through Filtro.
        /// </summary>
        private string filtro = "";

        #endregion

        /// <summary>
        /// When true, refreshArticoliInShow keeps only articles whose IsUnderThreshold is true.
        /// </summary>
        private bool visualizzaSoloSottoSoglia = false;

        #region Delegate Command

        /// <summary>
        /// Bound to key events of the search box; only the Return key starts SearchOperation.
        /// </summary>
        public ActiveCommand EnterKeyCommand { get; set; }

        #endregion

        #region Base Methods

        /// <summary>
        /// Metodo che scatena i delegate
        /// </summary>
        protected override void RefreshViewModelCommandsConditioned()
        {
            // These two commands depend on State, filtro and the selection, so they are refreshed
            // together with the other state-dependent commands.
            RaiseCanExecuteForCommand(UpdateFromWebCommand);
            RaiseCanExecuteForCommand(DoubleClickCommand);
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
            // Selection must keep working whenever the view model is not busy, so this command is
            // refreshed unconditionally.
            RaiseCanExecuteForCommand(SelectionRowCommand);
        }

        /// <summary>
        /// Inizializza i Models
        /// </summary>
        public override void InitModels()
        {
            // A new model is created on every call; the two handlers attached here are detached in
            // DestroyModels.
            _magazzinoModel = new MagazzinoModel();
            _magazzinoModel.OnGetArticoliWithPrezzoAcqCompleted += _magazzinoModel_OnGetArticoliWithPrezzoAcqCompleted;
            _magazzinoModel.OnRefreshListaArticoliFromFiltroCompleted += _magazzinoModel_OnRefreshListaArticoliFromFiltroCompleted; 
            AddBaseModel(_magazzinoModel);

            // Subscribing to the singleton keeps this view model reachable from it until
            // DestroyModels removes the handler, and until then every warehouse change calls Init.
            ObreTo.Service.EventManager.Instance.OnOperazioneMagazzinoChanged += EventManager_OnOperazioneMagazzinoChanged;

            // Base initialization runs after the local model is registered.
            base.InitModels();
        }

        /// <summary>
        /// Any change in warehouse operations reloads the list, except in Filtered state, where
        /// Init does not requery.
        /// </summary>
        private void EventManager_OnOperazioneMagazzinoChanged(object sender, EventArgs e)
        {
            //Ricarico i dati dal database
            Init();
        }

        /// <summary>
        /// Chiude i models
        /// </summary>
        public override void Close()
        {
            // Close only detaches the handlers from the current controller; it does not dispose
            // it.
            if (QueryControllerArticoli != null)
            {
                QueryControllerArticoli.FilteringStarted -= QueryControllerArticoli_FilteringStarted;
                if (QueryControllerArticoli.ColumnFilterData != null)
                {
                    // The column-filter handler exists only when ColumnFilterData was present when
                    // ImpostaLista attached it.
                    QueryControllerArticoli.ColumnFilterData.FilterChangedEvent -= QueryControllerArticoli_FilteringStarted;
                }
                QueryControllerArticoli.FilteringFinished -= BaseFilteringFinished;
            }

            base.Close();
        }

        /// <summary>
        /// Distruttore
        /// </summary>
        public override void DestroyModels()
        {
            // Mirror of InitModels: the same handlers are removed so the model and the singleton
            // stop calling back.
            _magazzinoModel.OnGetArticoliWithPrezzoAcqCompleted -= _magazzinoModel_OnGetArticoliWithPrezzoAcqCompleted;
            _magazzinoModel.OnRefreshListaArticoliFromFiltroCompleted -= _magazzinoModel_OnRefreshListaArticoliFromFiltroCompleted; 

            ObreTo.Service.EventManager.Instance.OnOperazioneMagazzinoChanged -= EventManager_OnOperazioneMagazzinoChanged;

            base.DestroyModels();
        }

        /// <summary>
        /// Inizializza i dati
        /// </summary>
        public override void Init()
        {
            // Every Init replaces the controller, so FilteringStarted is moved from the old
            // instance to the new one; the QueryControllerArticoli setter moves FilteringFinished
            // itself.
            if (QueryControllerArticoli != null)
            {
                QueryControllerArticoli.FilteringStarted -= QueryControllerArticoli_FilteringStarted;
            }
            //Inizializzo il queryController per poter filtrare la lista
            QueryControllerArticoli = new QueryController();
            if (QueryControllerArticoli != null)
            {
                QueryControllerArticoli.FilteringStarted += QueryControllerArticoli_FilteringStarted;
            }

            //Stato filter, non devo caricare l'elenco articoli
            if (State != ViewModelState.Filtered)
            {
                // Marked busy until ImpostaLista receives the results and clears the flag;
                // meanwhile commands guarded by !IsBusy stay disabled.
                IsBusy = true;
                ReloadList();
            }
            else
            {
                // Filtered state shows the web-update button instead of loading the list.
                OnPropertyChanged("VisibilityWebUpdate");
            }

            // The list is being replaced, so the old selection is cleared.
            artSelected = null;
        }

        /// <summary>
        /// Caricamento messo in singola function per riutilizzo in più punti
        /// </summary>
        protected override void LoadDataFromInput()
        {
            // A list passed by the caller replaces the database load; a value of another type
            // leaves Articoli unchanged.
            if (InputArguments.ContainsKey(REF_LISTA_ARTICOLI))
            {
                var lista = InputArguments[REF_LISTA_ARTICOLI] as List<Articolo>;
                if (lista != null)
                {
                    // Unlike ImpostaLista, these articles are neither filtered by code nor checked
                    // against the threshold.
                    Articoli = new ObservableCollection<ArticoloWithPrezzoAcq>(lista.Select(a => new ArticoloWithPrezzoAcq(a)));
                }

                //Forzo nascosta la query del placeholder e visualizzo la lista
                IncludeGiacenzaNegativa = true;
            }

            if (InputArguments.ContainsKey(REF_FILTRO))
            {
                filtro = InputArguments[REF_FILTRO] != null ? InputArguments[REF_FILTRO].ToString() : "";
            }
        }

        /// <summary>
        /// Controlla se è possibile effettuare il caricamento web
        /// </summary>
        public string VisibilityWebUpdate
        {
            get
            {
                // Returns Visibility names as strings for the binding.
                return State == ViewModelState.Filtered ? "Visible" : "Collapsed";
            }
        }

        /// <summary>
        /// Controlla se abilitato il bottone per gestire la soglia minima
        /// </summary>
        public string VisibilitySottoSoglia
        {
            get
            {
                // The threshold button is shown only when the user has a minimum threshold other
                // than -1, e.g. null gives Collapsed, -1 gives Collapsed and 5 gives Visible.
                return Session.Instance.CurrentUser.SogliaMinimaRicambi.HasValue && !Session.Instance.CurrentUser.SogliaMinimaRicambi.Value.Equals(-1d) ? "Visible" : "Collapsed";
            }
        }

        #endregion

        #region Model Events

        /// <summary>
        /// Completion of both the dated and the undated load.
        /// </summary>
        void _magazzinoModel_OnGetArticoliWithPrezzoAcqCompleted(object sender, ArticoliWithPrezzoAcqEventArgs awe)
        {
            ImpostaLista(awe.Elenco);
        }

        private void _magazzinoModel_OnRefreshListaArticoliFromFiltroCompleted(object sender, ArticoliEventArgs aea)
        {
            // A null list from the model is ignored, so the current Articoli stays in place.
            if (aea.Elenco != null)
            {
                // Plain Articolo results are wrapped so they share the list type with the other
                // loads.
                ImpostaLista(aea.Elenco.Select(a => new ArticoloWithPrezzoAcq(a)));
            }
        }

        private void ImpostaLista(IEnumerable<ArticoloWithPrezzoAcq> data)
        {
            // The column-filter handler is removed while the list is rebuilt and re-added at the
            // end, so the rebuild does not raise CancelEditingModeEvent and the handler is never
            // attached twice.
            if (QueryControllerArticoli != null && QueryControllerArticoli.ColumnFilterData != null)
            {
                QueryControllerArticoli.ColumnFilterData.FilterChangedEvent -= QueryControllerArticoli_FilteringStarted;
            }

            // An article is dropped only when its OE code, Mivora phone code and other-supplier
            // code are all empty; e.g. an empty OE code with a non-empty phone code is kept.
            var query = data.Where(d => (!(string.IsNullOrEmpty(d.CodiceOE) && string.IsNullOrEmpty(d.CodiceTelefonicoMivora)) || !string.IsNullOrEmpty(d.CodiceAltroFornitore))).ToList();
            Articoli = new ObservableCollection<ArticoloWithPrezzoAcq>(query);

            foreach (var art in Articoli)
            {
                // Each article gets the localized message and computes IsUnderThreshold from the
                // user's threshold, which VisualizzaSoloSottoSoglia later filters on.
                art.SogliaMinimaText = LocRM.GetString("SogliaMinimaMessaggio");
                art.CheckThreshold(Session.Instance.CurrentUser.SogliaMinimaRicambi);
            }

            //Forzo nascosta la query del placeholder e visualizzo la lista
            IncludeGiacenzaNegativa = true;

            // Re-attached only after Articoli and ArticoliInShow are final.
            if (QueryControllerArticoli != null && QueryControllerArticoli.ColumnFilterData != null)
            {
                QueryControllerArticoli.ColumnFilterData.FilterChangedEvent += QueryControllerArticoli_FilteringStarted;
            }
            // Loading ends here, which re-enables the !IsBusy commands.
            IsBusy = false;
        }

        /// <summary>
        /// Shared handler for FilteringStarted and FilterChangedEvent.
        /// </summary>
        void QueryControllerArticoli_FilteringStarted(object sender, EventArgs e)
        {
            //Richiamo l'evento che disattiva l'edit e/o filtro quando inizia un nuovo filtro
            if (CancelEditingModeEvent != null)
            {
                CancelEditingModeEvent(this, EventArgs.Empty);
            }
        }

        #endregion

        #region User Operations

        /// <summary>
        /// Reached through EditCommand or a double click, both guarded by CanEdit, so artSelected
        /// is not null here.
        /// </summary>
        private void EditOperation()
        {
            //Distruggo il queryController
            if (QueryControllerArticoli != null)
            {
                // The controller is detached and disposed before navigating away; Init creates a
                // new one when this list is reloaded.
                QueryControllerArticoli.FilteringStarted -= QueryControllerArticoli_FilteringStarted;
                QueryControllerArticoli.Dispose();
                QueryControllerArticoli = null;
            }

            // Opens the article editor for the selected Id, with Reload as this control's state
            // and Selected as the editor's.
            InstanceIUserControlByClassNameWithParam
            (
                typeof(UCMagazzinoArticolo).FullName,
                new Dictionary<string, object> { { "REF_ARTICOLO", artSelected.Id } },
                ViewModelState.Reload, ViewModelState.Selected
            );
        }

        /// <summary>
        /// Keeps artSelected in step with the grid and refreshes commands only when the selection
        /// goes from nothing to something or back.
        /// </summary>
        private void ChangeSelectedRow(object param)
        {
            try
            {
                //check parametro
                DataGrid lstArticoli = (DataGrid)param;
                // The cast above throws if param is not a DataGrid; the catch below logs it and
                // the selection is left as it was.
                if(lstArticoli == null) return;

                var oldVal = artSelected != null;

                //check se ho selezionato almeno un elemento e se è di tipo User
                if (lstArticoli.SelectedItems != null)
                {
                    // A multiple selection keeps the previous artSelected: with two rows selected
                    // neither branch runs.
                    if (lstArticoli.SelectedItems.Count == 1 && lstArticoli.CurrentItem is ArticoloWithPrezzoAcq)
                    {
                        artSelected = (ArticoloWithPrezzoAcq)lstArticoli.CurrentItem;
                    }
                    else if (lstArticoli.SelectedItems.Count == 0)
                    {
                        artSelected = null;
                    }
                }
                else
                {
                    artSelected = null;
                }

                //aggiorno stato dei comandi
                if(oldVal != (artSelected != null))
                    RefreshDelegateCommand();
            }
            catch (Exception ex)
            {
                // Errors are only logged; the selection state stays as it was before the failure.
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        /// <summary>
        /// Returning the article to a waiting caller takes precedence over opening the editor.
        /// </summary>
        private void DoubleClickOperation(object param)
        {
            if (param != null && param is ArticoloWithPrezzoAcq)
            {
                artSelected = param as ArticoloWithPrezzoAcq;

                //Se posso ritornare l'articoli all'user control chiamante oppure in magazzino comincio la modifica
                if (CanSel)
                {
                    SelOperation();
                }
                else if (CanEdit)
                {
                    EditOperation();
                }
            }
        }

        /// <summary>
        /// Chiude l'user control impostando la lista per il chiamante
        /// </summary>
        private void SelOperation()
        {
            // Closes this control and hands artSelected to the caller under
            // REF_ARTICOLO_SELECTED_IN_LIST.
            CloseUserControl(new Dictionary<string, object> { { REF_ARTICOLO_SELECTED_IN_LIST, artSelected } });
        }

        #region Ovveride

        /// <summary>
        /// The same localized key supplies both the label and the navigation bar text.
        /// </summary>
        public override string GetLabel()
        {
            return LocRM.GetString("lblMagazzinoListaArticoli");
        }

        public override void SetLabelNavBar()
        {
            base.LabelNavBar = LocRM.GetString("lblMagazzinoListaArticoli");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        /// <summary>
        /// Collection the grid shows; unlike Articoli it notifies on change.
        /// </summary>
        public ObservableCollection<ArticoloWithPrezzoAcq> ArticoliInShow
        {
            get
            {
                return articoliInShow;
            }
            set
            {
                articoliInShow = value;
                OnPropertyChanged("ArticoliInShow");
            }
        }

        /// <summary>
        /// ImpostaLista and LoadDataFromInput set this to true after each load, so negative stock
        /// is shown until the user changes it.
        /// </summary>
        public bool IncludeGiacenzaNegativa
        {
            get
            {
                return includeGiacenzaNegativa;
            }
            set
            {
                includeGiacenzaNegativa = value;
                refreshArticoliInShow();
                OnPropertyChanged("IncludeGiacenzaNegativa");
            }
        }

        /// <summary>
        /// Only meaningful when VisibilitySottoSoglia shows the button, since IsUnderThreshold
        /// depends on the user's threshold.
        /// </summary>
        public bool VisualizzaSoloSottoSoglia {
            get
            {
                return visualizzaSoloSottoSoglia;
            }
            set
            {
                visualizzaSoloSottoSoglia = value;
                refreshArticoliInShow();
                OnPropertyChanged("VisualizzaSoloSottoSoglia");
            }
        }

        /// <summary>
        /// Obsolete articles are excluded while this is false, its default.
        /// </summary>
        public bool IncludiObsoleti
        {
            get
            {
                return includeObsoleti;
            }
            set
            {
                includeObsoleti = value;
                refreshArticoliInShow();
                OnPropertyChanged("IncludiObsoleti");
            }
        }

        /// <summary>
        /// Recomputes ArticoliInShow from the three flags, then clears the grid filter because the
        /// collection behind it changed.
        /// </summary>
        private void refreshArticoliInShow()
        {
            //Controllo lo stato dell'elemento passato da viariabile d'ingresso
            try
            {
                // With all flags passing everything the same instance is reused. Otherwise an
                // article passes only if each active flag allows it: with includeGiacenzaNegativa
                // false, one with GiacenzaInData 0 is hidden. A null Articoli makes Where throw,
                // which is logged below.
                ArticoliInShow = includeGiacenzaNegativa && !visualizzaSoloSottoSoglia && includeObsoleti ? Articoli :
                    new ObservableCollection<ArticoloWithPrezzoAcq>(Articoli.Where(a => (includeGiacenzaNegativa || a.GiacenzaInData > 0) && (!visualizzaSoloSottoSoglia || a.IsUnderThreshold) && (includeObsoleti || !a.IsObsoleto)));
                // Runs only if CanClearFilter holds.
                ClearFilter();
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }
       
        /// <summary>
        /// The setter moves the FilteringFinished subscription from the old to the new controller;
        /// FilteringStarted is handled by the callers.
        /// </summary>
        public QueryController QueryControllerArticoli
        {
            get
            {
                return queryControllerArticoli;
            }
            set
            {
                // Detaching first keeps a replaced or disposed controller from still calling
                // BaseFilteringFinished.
                if (this.queryControllerArticoli != null)
                    this.queryControllerArticoli.FilteringFinished -= BaseFilteringFinished;

                this.queryControllerArticoli = value;
                
                if (this.queryControllerArticoli != null)
                    this.queryControllerArticoli.FilteringFinished += BaseFilteringFinished;

                OnPropertyChanged("QueryControllerArticoli");
            }
        }

        #region Btn Web
        
        /// <summary>
        /// Only acts on a non-blank filter, as UpdateFromWebCommand also requires; IsBusy stays set
        /// until ImpostaLista receives a list.
        /// </summary>
        private void LoadArticlesFromWeb()
        {
            if (!string.IsNullOrWhiteSpace(filtro))
            {
                IsBusy = true;
                _magazzinoModel.GetArticoliFromCodProduttoreFromWebAsync(filtro);
            }
        }

        #endregion
        #region Ovveride Controller: Search e Filter

        /// <summary>
        /// No change notification; the web command re-reads filtro when the conditioned commands
        /// are refreshed.
        /// </summary>
        public string Filtro
        {
            get
            {
                return filtro;
            }
            set
            {
                filtro = value;
            }
        }

        private void ClearFilter()
        {
            try
            {
                // CanClearFilter guarantees the controller is not null here.
                if (CanClearFilter)
                    QueryControllerArticoli.ClearFilter();
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        private bool CanClearFilter
        {
            get
            {
                // Clearing needs an idle view model, a controller and a filtered collection built
                // by that controller.
                return !IsBusy && QueryControllerArticoli != null && QueryControllerArticoli.FilteredCollection != null;
            }
        }

        private bool CanSel
        {
            get
            {
                // Select-and-return is offered only when the caller opened this control in Wait or
                // Reload state and a row is selected.
                return !IsBusy && artSelected != null && (CallerState == ViewModelState.Wait || CallerState == ViewModelState.Reload);
            }
        }
        private bool CanSearch
        {
            get
            {
                return !IsBusy;
            }
        }
        public override bool CanEdit
        {
            get
            {
                // Editing needs read permission from the base class plus a selected row.
                return base.CanRead && artSelected != null;
            }
        }
        public override bool CanReload
        {
            get
            {
                return !IsBusy;
            }
        }
        public override bool CanDelete
        {
            get
            {
                // Deletion needs the base delete permission plus a selected row.
                return base.CanDelete && artSelected != null;
            }
        }
        public bool CanPrint
        {
            get
            {
                // Printing needs something to print: the shown list or the grid-filtered
                // collection.
                return !IsBusy && (ArticoliInShow != null || (QueryControllerArticoli != null && QueryControllerArticoli.FilteredCollection != null));
            }
        }

        /// <summary>
        /// Like EditOperation it disposes the controller first, then opens the editor with no
        /// article and New state.
        /// </summary>
        private void NewOperation()
        {
            try
            {
                //Distruggo il queryController
                if (QueryControllerArticoli != null)
                {
                    QueryControllerArticoli.FilteringStarted -= QueryControllerArticoli_FilteringStarted;
                    QueryControllerArticoli.Dispose();
                    QueryControllerArticoli = null;
                }

                InstanceIUserControlByClassNameWithParam
                (
                    typeof(UCMagazzinoArticolo).FullName,
                    new Dictionary<string, object> { },
                    ViewModelState.Reload, ViewModelState.New
                );
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        private void ReloadOperation()
        {
            // Reload is a full Init, including a new QueryController.
            Init();
        }

        private void QuestionOnPrint()
        {
            try
            {
                // The pipe characters in the message become line breaks. The radio options return
                // "DescrizioneArticolo" (preselected) or "CodiceArticolo"; the returned string
                // goes to PrintOperation unless the user chose "Close".
                DialogService.ShowCustomWithOptions(
                LocRM.GetString("OrdinamentoInventario"),
                LocRM.GetString("MsgOrdinamentoInventario").Replace("|", Environment.NewLine),
                new List<MessageBoxExButton> { new MessageBoxExButton("Stampa", LocRM.GetString("tbPrint"), true), new MessageBoxExButton("Close", LocRM.GetString("btnAnnulla")) },
                MessageBoxExIcons.Question,
                new List<MessageBoxExOptions> { new MessageBoxExOptions(LocRM.GetString("DescArt"), "DescrizioneArticolo", true), new MessageBoxExOptions(LocRM.GetString("artCodice"), "CodiceArticolo", false) }, "RadioButton",
                (result) => { if (!"Close".Equals(result)) { PrintOperation((string)result); } }
            );
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        /// <summary>
        /// When the grid has a filtered collection, its items replace ArticoliInShow, so the report
        /// matches what the user sees.
        /// </summary>
        private void PrintOperation(string orderBy)
        {
            var list = ArticoliInShow as IEnumerable<ArticoloWithPrezzoAcq>;
            if (QueryControllerArticoli.FilteredCollection != null)
            {
                var lstData = QueryControllerArticoli.FilteredCollection.Cast<object>().Select(item => item as ArticoloWithPrezzoAcq).ToList();
                list = lstData;
            }

            // The report covers everything from DateTime.MinValue to BdToDate, sorted by orderBy.
            InstanceIUserControlByClassNameWithParam
            (
                typeof(UCPrintReport).FullName,
                new Dictionary<string, object> { { "reportIenumerable", list }, { "Rpt_DataDa", DateTime.MinValue }, { "Rpt_DataAL", BdToDate }, { "REF_REPORT_ORDER_BY", orderBy } },
                ViewModelState.None, ViewModelState.Filtered, ReportEnum.Inventario
            );
        }

        private void SearchOperation()
        {
            // IsBusy is set before the load and cleared by ImpostaLista.
            IsBusy = true;
            ReloadList();
        }

        private void ReloadList()
        {
            // E.g. with BdToDate set to yesterday the dated query runs; today or a later date uses
            // the current-data query.
            if (BdToDate < DateTime.Today)
            {
                _magazzinoModel.GetArticoliWithPrezzoAcqAndDataAsync(BdToDate);
            }
            else
            {
                _magazzinoModel.GetArticoliWithPrezzoAcqAsync();
            }
        }

        #region Override Delete

        /// <summary>
        /// Deletion happens only after the user confirms in the dialog callback.
        /// </summary>
        private void DeleteOperation()
        {
            try
            {
                // Richiedo conferma eliminazione
                DialogService.Show(
                LocRM.GetString("Elimina"),
                LocRM.GetString("ERR_UC_CONFIRM_DELETE"),
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question,
                    result =>
                    {
                        try
                        {
                            if(result.Equals(MessageBoxResult.Yes))
                            {
                                // A negative result is an error code mapped to a localized message
                                // through Utils.GetErrorMessage; any other value counts as
                                // success.
                                int res = _magazzinoModel.DeleteArticolo(artSelected.Id);
                                if (res < 0)
                                {
                                    ShowMessage(LocRM.GetString(Utils.GetErrorMessage(res)).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Error);
                                }
                                else
                                {
                                    // When ArticoliInShow is the same instance as Articoli, one
                                    // removal updates both; otherwise the filtered copy needs its
                                    // own removal.
                                    Articoli.Remove(artSelected);
                                    if (ArticoliInShow != null && ArticoliInShow != Articoli)
                                        ArticoliInShow.Remove(artSelected);
                                    // The deleted article can no longer be edited or deleted
                                    // again.
                                    artSelected = null;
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

        #endregion

        /// <summary>
        /// Operazione per controllare se è stato premuto il tasto ENTER nella textbox
        /// </summary>
        /// <param name="param"></param>
        private void EnterKeyOperation(object param)
        {
            //check parameters
            ExtendedCommandParameter eCmdParameter = param as ExtendedCommandParameter;
            // Parameters of another type are ignored.
            if (eCmdParameter != null)
            {
                try
                {
                    KeyEventArgs EventArgs = eCmdParameter.EventArgs as KeyEventArgs;
                    // Only Return starts a search, and only while not busy.
                    if (EventArgs != null && EventArgs.Key == Key.Return && CanSearch)
                    {
                        SearchOperation();
                    }
                }
                catch (Exception ex)
                {
                    Session.Instance.GoLog.Trace(this, ex);
                }
            }
        }
        #endregion
        #endregion
    }
}
