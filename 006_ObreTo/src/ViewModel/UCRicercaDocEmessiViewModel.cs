/*
 * View model for a search screen over issued documents. The date range and the boolean type
 * filters are passed to an asynchronous model query, and the result comes back through a model
 * event. That event is marshalled to the dispatcher and fills the grid list. IsBusy is set by
 * LoadData and cleared only when results are populated, so overlapping loads are skipped. The
 * grid's QueryController is disposed and recreated on reload, edit, print and external document
 * changes. Column filters saved before opening a document are reapplied to the new controller once
 * the next result set arrives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using Mivora.Common.CommonObject;
using DataGridFilterLibrary.Querying;
using ObreTo.Command;
using ObreTo.Service;
using ObreTo.Utilities;
using EventManager = ObreTo.Service.EventManager;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Keeps the filter state, the loaded rows and the current selection, and turns commands into
    /// model queries or navigation to other user controls.
    /// </summary>
    class UCRicercaDocEmessiViewModel : UserControlAbstractViewModel
    {
        /// <summary>
        /// Modulo per il controllo dei permessi di lettura e scrittura
        /// </summary>
        public const string MODULE_CODE = "mnuRicercaDocEmessi";
        public const string REF_DOCEMESSI_SELECTED = "DocEmessiSelect";

        /// <summary>
        /// Created in InitModels. Its completion event is the only path by which PbListaGrid is
        /// filled.
        /// </summary>
        private Model.DocumentiModel model;

        private List<DocumentoEmesso> pbListaGrid;
        private DocumentoEmesso pbRecScelto;
        /// <summary>
        /// Inclusive search range, passed straight to the model query. The constructor sets it from
        /// the user's configured interval.
        /// </summary>
        private DateTime tmpDtStart;
        private DateTime tmpDtEnd;
        /// <summary>
        /// Master invoice flag. ImpostaSoloFatt sets it together with the five invoice sub-type
        /// flags, and CheckBoxSel makes it true whenever any sub-type flag is true.
        /// </summary>
        private Boolean soloFatt;
        private Boolean soloLavEseg;
        private Boolean soloRicFisc;
        private Boolean soloRFNoPag;
        private Boolean soloNotaCred;
        private Boolean soloFattElettr;
        private Boolean soloFattElettrPA;
        private Boolean soloFattElettrB2B;
        private Boolean soloFattElettrVenditaB2B;

        private Boolean soloFattCartaceaGenerica;
        private Boolean soloFattCartaceaVendita;
        private QueryController queryControllerDocEmessi;
        /// <summary>
        /// Column filters taken from the grid controller in EditRecord just before it is disposed.
        /// PopulateTestateDocs puts them back on the next controller, and ClearFilter empties them.
        /// </summary>
        private Dictionary<string, string> localFiltersForColumns;

        /// <summary>
        /// Set after EditRecord opens a document, so that the next Init refreshes the tab header
        /// once and then resets it.
        /// </summary>
        private Boolean isOpenDocumento = false;
        /// <summary>
        /// Invoice types treated as electronic when the print dialog result is mapped to
        /// parameters.
        /// </summary>
        private List<TipoNumFattura> statiForFatturaElettronicaSelect
            = new List<TipoNumFattura> { TipoNumFattura.FatturaElettronicaPA
                                                , TipoNumFattura.FatturaElettronicaB2B
                                                , TipoNumFattura.FatturaElettronicaVenditaB2B
                                       };
        #region COMMAND
        /// <summary>
        /// Receives key events and runs EnterKeyOperation, so Enter starts a search.
        /// </summary>
        public ActiveCommand EnterKeyCommand { get; set; }
        
        #endregion

        #region PUBLIC_PROPERTIES

        public DateTime TmpDtStart
        {
            get
            {
                return tmpDtStart;
            }
            set
            {
                // Changing a date does not reload; the new range is used at the next search,
                // reload or flag change.
                tmpDtStart = value;
                OnPropertyChanged("TmpDtStart");                
            }
        }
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
        public Boolean SoloFatt
        {
            get
            {
                return soloFatt;
            }
            set
            {
                // Flags are updated before LoadData so the query sees the new values.
                ImpostaSoloFatt(value);

                LoadData();

                OnPropertyChanged("SoloFatt");   
            }
        }

        /// <summary>
        /// Imposta il filtro delle fatture con tutti i suoi sottotipi e ne notifica il cambio
        /// </summary>
        private void ImpostaSoloFatt(bool value)
        {
            // Chained assignment: one value sets the master flag and all five invoice sub-types,
            // so false clears every invoice filter at once.
            soloFattElettrVenditaB2B = soloFattElettrB2B = soloFattElettrPA = soloFattCartaceaVendita = soloFattCartaceaGenerica  = soloFatt = value;

            OnPropertyChanged("SoloFatt");   
            OnPropertyChanged("SoloFattElettrPA");
            OnPropertyChanged("SoloFattElettrB2B");
            OnPropertyChanged("SoloFattElettrVenditaB2B");
            OnPropertyChanged("SoloFattCartaceaGenerica");
            OnPropertyChanged("SoloFattCartaceaVendita");

            // IsCheckSoloFatt is computed from soloFatt and has no setter of its own, so it must
            // be notified here.
            OnPropertyChanged("IsCheckSoloFatt");                                
        }
        public Boolean SoloLavEseg
        {
            get
            {
                return soloLavEseg;
            }
            set
            {
                // LoadData does nothing while a load is running, so a change made then is only
                // queried at the next load.
                soloLavEseg = value;
                OnPropertyChanged("SoloLavEseg");
                LoadData();
            }
        }
        public Boolean SoloRicFisc
        {
            get
            {
                return soloRicFisc;
            }
            set
            {
                soloRicFisc = value;
                OnPropertyChanged("SoloRicFisc");
                LoadData();
            }
        }
        public Boolean SoloRFNoPag
        {
            get
            {
                return soloRFNoPag;
            }
            set
            {
                soloRFNoPag = value;
                OnPropertyChanged("SoloRFNoPag");
                LoadData();
            }
        }
        public Boolean SoloNotaCred
        {
            get
            {
                return soloNotaCred;
            }
            set
            {
                soloNotaCred = value;
                OnPropertyChanged("SoloNotaCred");
                LoadData();
            }
        }

        /// <summary>
        /// Read-only view of the master invoice flag, refreshed through ImpostaSoloFatt's
        /// notification.
        /// </summary>
        public Boolean IsCheckSoloFatt
        {
            get
            {
                return soloFatt;
            }
        }

        private void CheckBoxSel()
        {
            // The master flag follows the sub-types: only PA checked gives true, and all five
            // unchecked gives false.
            soloFatt = soloFattElettrPA || soloFattElettrB2B || soloFattElettrVenditaB2B || soloFattCartaceaGenerica || soloFattCartaceaVendita ? true : false;
            OnPropertyChanged("SoloFatt");
        }

        //Fatture Elettroniche
        public Boolean SoloFattElettrPA
        {
            get
            {
                return soloFattElettrPA;
            }
            set
            {
                soloFattElettrPA = value;
                OnPropertyChanged("SoloFattElettrPA");
                // Recomputing the master flag before LoadData keeps the SoloFatt argument of the
                // query consistent with the sub-type flags.
                CheckBoxSel();
                LoadData();
            }
        }
        public Boolean SoloFattElettrB2B
        {
            get
            {
                return soloFattElettrB2B;
            }
            set
            {
                soloFattElettrB2B = value;
                OnPropertyChanged("SoloFattElettrB2B");
                CheckBoxSel();
                LoadData();
            }
        }
        public Boolean SoloFattElettrVenditaB2B
        {
            get
            {
                return soloFattElettrVenditaB2B;
            }
            set
            {
                soloFattElettrVenditaB2B = value;
                OnPropertyChanged("SoloFattElettrVenditaB2B");
                CheckBoxSel();
                LoadData();
            }
        }

        //Fatture cartacee
        public Boolean SoloFattCartaceaGenerica
        {
            get
            {
                return soloFattCartaceaGenerica;
            }
            set
            {
                soloFattCartaceaGenerica = value;
                OnPropertyChanged("SoloFattCartaceaGenerica");
                CheckBoxSel();
                LoadData();
            }
        }
        public Boolean SoloFattCartaceaVendita
        {
            get
            {
                return soloFattCartaceaVendita;
            }
            set
            {
                soloFattCartaceaVendita = value;
                OnPropertyChanged("SoloFattCartaceaVendita");
                CheckBoxSel();
                LoadData();
            }
        }
        public String lblNumFattPrivati
        {
            // The localized text uses '|' as a separator, which is shown here as a space.
            get { return LocRM.GetString("NumFattEB2B").Replace("|", " ") ; }
        }
        public String lblNumFattPrivatiVendita
        {
            get { return LocRM.GetString("NumFattB2BVendita").Replace("|", " "); }
        }
        public QueryController QueryControllerDocEmessi
        {
            get
            {
                return queryControllerDocEmessi;
            }
            set
            {
                // Detaching from the old controller before replacing it stops a disposed
                // controller from still calling BaseFilteringFinished. Assigning null just
                // detaches.
                if (queryControllerDocEmessi != null)
                    queryControllerDocEmessi.FilteringFinished -= BaseFilteringFinished;
                queryControllerDocEmessi = value;
                if (queryControllerDocEmessi != null)
                    queryControllerDocEmessi.FilteringFinished += BaseFilteringFinished;
                OnPropertyChanged("QueryControllerDocEmessi");
            }
        }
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
                // Re-evaluates command availability, since CanEdit depends on the selection.
                RefreshDelegateCommand();
            }
        }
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

        #region C'TOR

        /// <summary>
        /// InitModels runs first so the model and its event handler exist before any command can
        /// trigger LoadData. The date setters do not load data.
        /// </summary>
        public UCRicercaDocEmessiViewModel()
            : base()
        {

            InitModels();

            EnterKeyCommand = new ActiveCommand(EnterKeyOperation);
            EditCommand = new DelegateCommand((o) => EditRecord(), (o) => CanEdit);
            SearchCommand = new DelegateCommand((o) => LoadData(), (o) => CanSearch);
            ClearSearchCommand = new DelegateCommand((o) => ClearFilter(), (o) => CanClearSearch);
            PrintCommand = new DelegateCommand((o) => PrintOperation(), (o) => CanStampa);            
            ReloadCommand = new DelegateCommand((o) => ReloadOperation(), (o) => CanReload);
             

            TmpDtEnd = DateTime.Today;

            // An interval of 0 gives the current year. With N greater than 0 the start goes back
            // N-1 years, so with 3 the range starts on 1 January two years before today's year.
            int year = Session.Instance.CurrentUser.IntervalloDateRicDoc == 0 ? TmpDtEnd.Year
                : TmpDtEnd.Year - (Session.Instance.CurrentUser.IntervalloDateRicDoc - 1);

            TmpDtStart = new DateTime(year, 1, 1);
        }
        #endregion

        #region INIT

        public override void InitModels()
        {
            model = new Model.DocumentiModel();
            // Paired with the unsubscription in DestroyModels.
            model.OnGetTestateDocsCompleted += model_OnGetTestateDocsCompleted;

            // The EventManager singleton holds a reference to this handler until DestroyModels
            // removes it.
            EventManager.Instance.OnDocumentoEmessoChanged += EventManager_OnDocumentoEmessoChanged;

            
            AddBaseModel(model);

            base.InitModels();
        }
        protected override void RefreshViewModelCommandsConditioned()
        {
        }
        protected override void RefreshViewModelCommandsUnConditioned()
        {
        }

        #endregion

        /// <summary>
        /// When an issued document changes elsewhere, the grid controller is rebuilt and the list
        /// reloaded through Init. The setter detaches the filter handler before the controller is
        /// dropped.
        /// </summary>
        private void EventManager_OnDocumentoEmessoChanged(object sender, EventArgs e)
        {
            if (QueryControllerDocEmessi != null)
            {
                QueryControllerDocEmessi.Dispose();
                QueryControllerDocEmessi = null;
            }
            Init();
        }

        #region EVENTS

        void model_OnGetTestateDocsCompleted(object sender, Utilities.TestateDocEmessiEventArgs pe)
        {
            // The completion event may arrive off the UI thread, so the bound properties are
            // updated through the Dispatcher at Send priority. The event args are passed as the
            // single element of the argument array.
            Dispatcher.BeginInvoke(new GenericEventHandler(PopulateTestateDocs), System.Windows.Threading.DispatcherPriority.Send, new object[] { pe });
        }
        private void PopulateTestateDocs(object obj)
        {
            Utilities.TestateDocEmessiEventArgs e = obj as Utilities.TestateDocEmessiEventArgs;
            // The previous selection is dropped because it may not belong to the new result set.
            PbRecScelto = null;
            if (e != null && e.Elenco != null)
            {
                PbListaGrid = e.Elenco;
                PbListaGrid.ForEach((d) =>
                {
                    // Each row carries localized tooltip texts for its download and export
                    // indicators.
                    d.ToDownloadMessage = LocRM.GetString("ToDownloadMessage");
                    d.ToRTExportMessage = LocRM.GetString("ToRTExportMessage");
                });

            }
            else
            {
                // A missing result still leaves an empty list, so the grid never binds to null
                // after a load.
                PbListaGrid = new List<DocumentoEmesso>();
            }

            // Restores the column filters saved by EditRecord onto the controller created by the
            // last Init.
            if (localFiltersForColumns != null && localFiltersForColumns.Count > 0 && QueryControllerDocEmessi != null)
            {
                QueryControllerDocEmessi.FiltersForColumns = localFiltersForColumns;
            }

            // Releases the guard in LoadData and re-enables the commands that test IsBusy.
            IsBusy = false;
        }
        #endregion

        #region METHODS

        /// <summary>
        /// Clears the selection before emptying the list, then detaches and disposes the grid
        /// controller before the base close.
        /// </summary>
        public override void Close()
        {
            if (PbListaGrid != null)
            {
                PbRecScelto = null;

                PbListaGrid.Clear();
            }
            if (QueryControllerDocEmessi != null)
            {
                queryControllerDocEmessi.FilteringFinished -= BaseFilteringFinished;
                QueryControllerDocEmessi.Dispose();
                QueryControllerDocEmessi = null;
            }
            base.Close();
        }

        /// <summary>
        /// Removes both handlers added in InitModels, so neither the model nor the EventManager
        /// keeps calling this instance.
        /// </summary>
        public override void DestroyModels()
        {
            model.OnGetTestateDocsCompleted -= model_OnGetTestateDocsCompleted;

            EventManager.Instance.OnDocumentoEmessoChanged -= EventManager_OnDocumentoEmessoChanged;
            
            base.DestroyModels();
        }
        /// <summary>
        /// Every caller shown disposes the previous controller first, so each Init starts with a
        /// fresh one.
        /// </summary>
        public override void Init()
        {
            QueryControllerDocEmessi = new QueryController();
            LoadData();
            if (isOpenDocumento)
            {
                RefreshHeaderTabItemUC();
                
                isOpenDocumento = false;
            }
        }
        /// <summary>
        /// Reentrancy guard: while a query is running, further requests are ignored and not queued.
        /// The selection is cleared before querying.
        /// </summary>
        private void LoadData()
        {
            if (!IsBusy)
            {
                IsBusy = true;
                if (PbRecScelto != null)
                    PbRecScelto = null;
                model.GetTestateDocsAsync(tmpDtStart, tmpDtEnd, SoloFatt, SoloLavEseg, SoloRicFisc, SoloRFNoPag, SoloNotaCred,SoloFattCartaceaGenerica,SoloFattCartaceaVendita,SoloFattElettrPA,SoloFattElettrB2B,SoloFattElettrVenditaB2B);
            }
        }
        public override string GetLabel()
        {
            return LocRM.GetString("UCRicDocEmessi");
        }
        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("UCRicDocEmessi");
        }
        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        #region COMMAND EXECUTION
        public Boolean CanSearch
        {
            get
            {
                // The start may come after the end by at most one day: with end day D, start D+1
                // is allowed and D+2 is not.
                return !IsBusy && TmpDtStart <= TmpDtEnd.AddDays(1);
            }
        }
        public override Boolean CanEdit
        {
            get
            {
                // Requires a selected row, which EditRecord dereferences without a null check.
                return CanRead && PbRecScelto != null;
            }
        }
        public Boolean CanClearSearch
        {
            get
            {
                // Only the main flags are tested, because any invoice sub-type flag also turns
                // soloFatt on through CheckBoxSel.
                return !IsBusy &&
                   (
                    (QueryControllerDocEmessi != null && QueryControllerDocEmessi.FilteredCollection != null)
                    || (soloFatt || soloLavEseg || soloRicFisc || soloNotaCred || soloRFNoPag)
                   );
            }
        }
        public Boolean CanStampa
        {
            get
            {
                return !IsBusy;
            }
        }
        public override Boolean CanReload
        {
            get
            {
                return !IsBusy;
            }
        }

        public void EditRecord()
        {
            if (QueryControllerDocEmessi != null)
            {
                // Column filters are saved before disposal so that the grid shows the same
                // filtering when the list reloads.
                localFiltersForColumns = QueryControllerDocEmessi.FiltersForColumns;
                QueryControllerDocEmessi.Dispose();
                QueryControllerDocEmessi = null;
            }
            // A row whose vehicle exists but has Id int.MinValue or a blank plate opens the direct
            // invoice view. Any other row, including one with no vehicle at all, opens the
            // estimate/work sheet view in work sheet state. Both receive the header id.
            Utilities.IUserControlParamEventArgs eventArgs = 
                pbRecScelto.Veicolo != null && (pbRecScelto.Veicolo.Id == int.MinValue || String.IsNullOrWhiteSpace(pbRecScelto.Veicolo.Targa)) ?
                new Utilities.IUserControlParamEventArgs(typeof(View.UCFatturaDiretta).FullName, new Dictionary<string, Object> {
                { "idTestataDocumento", pbRecScelto.IdTestata } 
                }, ViewModelState.Reload, ViewModelState.Selected, null) :
                new Utilities.IUserControlParamEventArgs(typeof(View.UCPreventivoFoglioLavoro).FullName, new Dictionary<string, Object> {
                { "idTestataDocumento", pbRecScelto.IdTestata }
                }, ViewModelState.Reload, ViewModelState.Selected, View.UCPFLState.FoglioDiLavoro);

            InstanceIUserControlByClassNameWithParam(eventArgs);
            // Makes the next Init refresh the tab header.
            isOpenDocumento = true;
        }

        public void ClearFilter()
        {
            if (queryControllerDocEmessi != null)
                queryControllerDocEmessi.ClearFilter();

            // Fields are written directly instead of through the setters, which would start a load
            // for each flag, and one LoadData runs at the end.
            ImpostaSoloFatt(false);
            soloLavEseg = false;
            soloRicFisc = false;
            soloRFNoPag = false;
            soloNotaCred = false;

            OnPropertyChanged("SoloLavEseg");
            OnPropertyChanged("SoloRicFisc");
            OnPropertyChanged("SoloRFNoPag");
            OnPropertyChanged("SoloNotaCred");

            // Emptied so PopulateTestateDocs does not reapply the old column filters.
            if (localFiltersForColumns != null)
                localFiltersForColumns.Clear();

            LoadData();
        }

        public void PrintOperation()
        {
            try
            {
                // Shows a radio choice of five invoice types, with B2B electronic preselected,
                // plus print and cancel buttons. The callback receives "Close" on cancel,
                // otherwise the chosen option value.
                DialogService.ShowCustomWithOptionsAndButtons(LocRM.GetString("StampaRiepilogativa"), LocRM.GetString("MsgPrintRiepilogativa"), 
                                new List<Brite.Controls.MessageBoxExButton> { new Brite.Controls.MessageBoxExButton("Stampa", LocRM.GetString("tbPrint")),
                                                                                new Brite.Controls.MessageBoxExButton("Close",LocRM.GetString("btnAnnulla"))
                                                                              },
                                Brite.Controls.MessageBoxExIcons.Question, 
                                new List<Brite.Controls.MessageBoxExOptions> 
                                {
                                    new Brite.Controls.MessageBoxExOptions(LocRM.GetString("lblFattCartaceaNormale"), TipoNumFattura.FatturaCartNormale, false),
                                    new Brite.Controls.MessageBoxExOptions(LocRM.GetString("lblFattCartaceaVendita"), TipoNumFattura.FatturaCartVendita, false),
                                            
                                    new Brite.Controls.MessageBoxExOptions(LocRM.GetString("lblFattElettronicaPA"), TipoNumFattura.FatturaElettronicaPA, false),
                                    new Brite.Controls.MessageBoxExOptions(LocRM.GetString("lblFattElettronicaB2B"), TipoNumFattura.FatturaElettronicaB2B, true),
                                    new Brite.Controls.MessageBoxExOptions(LocRM.GetString("lblFattElettronicaVenditaB2B"), TipoNumFattura.FatturaElettronicaVenditaB2B, false), 
                                    
                                },"RadioButton", (result) =>
                                {
                                    // The chosen type sets the flags: paper normal gives isSimple,
                                    // any type in statiForFatturaElettronicaSelect gives
                                    // isDocElettronico, and paper sale gives isVendita. The enum's
                                    // numeric value is also passed on.
                                    if (!"Close".Equals(result))
                                        openUCStampaRiepilogativa(TipoNumFattura.FatturaCartNormale.Equals(result),
                                                              statiForFatturaElettronicaSelect.Contains((TipoNumFattura)result),
                                                              TipoNumFattura.FatturaCartVendita.Equals(result),
                                                              Convert.ToByte(result)
                                                            );

                                }
                              );
            }
            catch (Exception ex)
            {
                // Errors from building or handling the dialog are logged and not rethrown.
                Session.Instance.GoLog.Trace(this, ex);
            }
        }
        /// <summary>
        /// The print view gets these keys, and the electronic document type is added only for
        /// electronic invoices. The grid controller is disposed before leaving this screen.
        /// </summary>
        private void openUCStampaRiepilogativa(Boolean isSimple = false, Boolean isDocElettronico = false, Boolean isVendita = false, byte tipoFatturaSel = 0)
        {
            if (QueryControllerDocEmessi != null)
            {
                QueryControllerDocEmessi.Dispose();
                QueryControllerDocEmessi = null;
            }
            Dictionary<string, object> dicte = new Dictionary<string, object>();
            dicte.Add("riepSimple", isSimple);
            dicte.Add("REF_IS_DOCUMENTO_ELETTRONICO", isDocElettronico);
            dicte.Add("riepVENDITA", isVendita);
            if (isDocElettronico)
                dicte.Add("REF_TIPO_DOCUMENTO_ELETTRONICO", tipoFatturaSel);

            InstanceIUserControlByClassNameWithParam(typeof(View.UCStampaRiepilogativa).FullName, dicte, ViewModelState.Reload, ViewModelState.New, null);
        }

        /// <summary>
        /// Rebuilds the controller and reloads. Column filters saved by an earlier edit and not
        /// cleared are reapplied when the results arrive.
        /// </summary>
        public void ReloadOperation()
        {
            if (QueryControllerDocEmessi != null)
            {
                QueryControllerDocEmessi.Dispose();
                QueryControllerDocEmessi = null;
            }
            Init();
        }

        /// <summary>
        /// Only Return starts a load, and only when CanSearch allows it. Other keys, and parameters
        /// that are not key events, are ignored.
        /// </summary>
        void EnterKeyOperation(object param)
        {
            ExtendedCommandParameter pparams = param as ExtendedCommandParameter;
            if (pparams != null)
            {
                try
                {
                    //Intercetta l'evento Invio
                    KeyEventArgs keyEvent = pparams.EventArgs as KeyEventArgs;
                    if (keyEvent != null && keyEvent.Key == Key.Return && CanSearch)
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

        #endregion
    }
}
