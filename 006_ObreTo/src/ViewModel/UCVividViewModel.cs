/*
 * Drives a picker in which the user chooses a vehicle version, browses its service schedules and
 * their operations, and marks articles and operations to send back as document rows. A version
 * chosen in the embedded ModelloComponentViewModel starts two VividModel requests, one for the
 * schedules and one for the version's articles. A leaf schedule chosen in the tree starts a third
 * request, for its operations. Clicking an operation filters the stored articles into Articoli.
 * Toggling IsSelected on an article or operation adds or removes a DettaglioDocumentoDataGrid in
 * DettagliSelezionati, and OkOperation returns that list to a waiting caller.
 */
using DataGridFilterLibrary.Querying;

using Mivora.Common.CommonObject;

using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.View;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Threading;


namespace ObreTo.ViewModel
{
    public class UCVividViewModel : UserControlAbstractViewModel
    {
        public const string MODULE_CODE = "mnuRicambi";
        /// <summary>
        /// Output key under which OkOperation returns the selected rows.
        /// </summary>
        public const string REF_ARTICOLI_OPERAZIONI_SELECTED = "artOpSelezionati";
        /// <summary>
        /// Input key for a version to preselect when the control opens in the Filtered state.
        /// </summary>
        public const string REF_VERSIONE_SELECTED = "versioneSelezionata";

        #region Fields

        public DelegateCommand SelectedTreeNodeCommand { get; set; }
        public DelegateCommand CheckedRowCommand { get; set; }
        public DelegateCommand DoubleClickRowCommand { get; set; }
        public DelegateCommand OperazioneClickRowCommand { get; set; }

        #endregion

        #region Private Fields

        private ModelloComponentViewModel _modelloViewModel;
        private VividModel _vividModel;
        private EventHandler _cancelEditingModeEvent;
        private QueryController queryControllerArticoli;
        private QueryController queryControllerOperazioni;
        private Tagliando tagliandoSelezionato;
       
        /// <summary>
        /// Tree roots bound to the view. Nodes with SubTagliandi are branches and never trigger a
        /// request.
        /// </summary>
        private List<Tagliando> tagliandi;

        private ObservableCollection<OperazioneTagliando> operazioni;     	
        /// <summary>
        /// Every article of the current version, kept unbound. Articoli is filled from it one
        /// operation at a time.
        /// </summary>
        private List<Articolo> articoliTagliando;
        private ObservableCollection<Articolo> articoli;
        /// <summary>
        /// Rows built from checked items. It is created lazily, so it stays null until the first
        /// toggle.
        /// </summary>
        private List<DettaglioDocumentoDataGrid> dettagliSelezionati;      

        ObservableCollection<OperazioneTagliando> operazioniSelezionate;

        private Articolo articoloSelezionato;
        private OperazioneTagliando operazioneSelezionata;
        #endregion

        #region Model

        public ModelloComponentViewModel ModelloViewModel
        {
            get { return _modelloViewModel; }
            // Detaches the previous child before replacing it, so events from an old child do not
            // reach this view model.
            set
            {
                if (_modelloViewModel != null)
                {
                    RemoveComponent(_modelloViewModel);
                    _modelloViewModel.PropertyChanged -= new PropertyChangedEventHandler(_modelloViewModel_PropertyChanged);
                    _modelloViewModel.EndInitEvent -= new EventHandler(_modelloViewModel_EndInitEvent); 
                }
                _modelloViewModel = value;
                OnPropertyChanged("ModelloViewModel");
                if (_modelloViewModel != null)
                {
                    _modelloViewModel.PropertyChanged += new PropertyChangedEventHandler(_modelloViewModel_PropertyChanged);
                    _modelloViewModel.EndInitEvent += new EventHandler(_modelloViewModel_EndInitEvent); 
                    AddComponent(_modelloViewModel);
                }
            }
        }
        /// <summary>
        /// Runs when the child has finished its own Init. With a preselected version it pushes that
        /// version into the child. Otherwise it ends the busy state that Init started.
        /// </summary>
        void _modelloViewModel_EndInitEvent(object sender, EventArgs e)
        {
            if (State == ViewModelState.Filtered && InputArguments != null && InputArguments.ContainsKey(REF_VERSIONE_SELECTED))
            {
                Versione vers = (Versione)InputArguments[REF_VERSIONE_SELECTED];

                _modelloViewModel.State = ViewModelState.Filtered;
                _modelloViewModel.bdVersioneSel = vers;
            }
            else
            {
                IsBusy = false;
            }
        }
        #endregion

        /// <summary>
        /// Raised when article filtering starts, so the view can leave cell editing before its rows
        /// change.
        /// </summary>
        public event EventHandler CancelEditingModeEvent
        {
            add { _cancelEditingModeEvent += value; }
            remove { _cancelEditingModeEvent -= value; }
        }

        public QueryController QueryControllerArticoli
        {
            get { return queryControllerArticoli; }
            set
            {
                queryControllerArticoli = value;
                OnPropertyChanged("QueryControllerArticoli");
            }
        }

        public QueryController QueryControllerOperazioni
        {
            get { return queryControllerOperazioni; }
            set
            {
                queryControllerOperazioni= value;
                OnPropertyChanged("QueryControllerOperazioni");
            }
        }

        public UCVividViewModel()
            : base()
        {
            // Models are wired before the commands are built. Every command's can-execute reads
            // IsBusy or loaded data.
            InitModels();

            // inizializzazioni SelectedTreeNodeCommand
            SelectedTreeNodeCommand = new DelegateCommand(o => SelectedTreeNodeOperation(o), (o) => CanChangeCategory);
            CheckedRowCommand = new DelegateCommand(o => CheckedRowOperation(o), (o) => CanChangeCategory);
            DoubleClickRowCommand = new DelegateCommand(o => DoubleClickRowOperation(o), (o) => CanChangeCategory);
            OperazioneClickRowCommand = new DelegateCommand(o => OperazioneClickRowOperation(o), (o) => CanOperazioneClick);            
            OkCommand = new DelegateCommand(o => OkOperation(), o => CanSave);
            PrintCommand = new DelegateCommand(o => PrintCheckListOperation(), o => CanPrintCheckList);
        }

        public override void InitModels()
        {
            _vividModel = new VividModel();
            _vividModel.OnGetTagliandiCompleted += new VividModel.TagliandiEventHandler(_vividModel_OnGetTagliandiCompleted);
            _vividModel.OnGetArticoliTagliandoCompleted += new VividModel.ArticoliEventHandler(_vividModel_OnGetArticoliTagliandoCompleted);
            _vividModel.OnGetOperazioniCompleted += new VividModel.OperazioniTagliandoEventHandler(_vividModel_OnGetOperazioniCompleted);
            // Registered with the base class, which receives it again in DestroyModels once the
            // completion handlers are detached.
            AddBaseModel(_vividModel);
            base.InitModels();
        }
        protected override void RefreshViewModelCommandsConditioned()
        {
            RaiseCanExecuteForCommand(OperazioneClickRowCommand);
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
            RaiseCanExecuteForCommand(SelectedTreeNodeCommand);
            RaiseCanExecuteForCommand(CheckedRowCommand);
            RaiseCanExecuteForCommand(DoubleClickRowCommand);
        }

        /// <summary>
        /// Detaches the handlers attached in Init, in the ArticoloSelezionato setter and in the
        /// ModelloViewModel setter before the base class closes.
        /// </summary>
        public override void Close()
        {
            if (QueryControllerArticoli != null)
            {
                QueryControllerArticoli.FilteringStarted -= QueryControllerArticoli_FilteringStarted;
                if (QueryControllerArticoli.ColumnFilterData != null)
                {
                    QueryControllerArticoli.ColumnFilterData.FilterChangedEvent -= QueryControllerArticoli_FilteringStarted;
                }
            }

            if (articoloSelezionato != null)
            {
                articoloSelezionato.PropertyChanged -= new PropertyChangedEventHandler(articoloSelezionato_PropertyChanged);
            }

            if (_modelloViewModel != null)
            {
                _modelloViewModel.PropertyChanged -= new PropertyChangedEventHandler(_modelloViewModel_PropertyChanged);
                _modelloViewModel.EndInitEvent -= new EventHandler(_modelloViewModel_EndInitEvent);
            }            
            base.Close();  
        }

        public override void DestroyModels()
        {
            _vividModel.OnGetTagliandiCompleted -= new VividModel.TagliandiEventHandler(_vividModel_OnGetTagliandiCompleted);
            _vividModel.OnGetArticoliTagliandoCompleted -= new VividModel.ArticoliEventHandler(_vividModel_OnGetArticoliTagliandoCompleted);
            _vividModel.OnGetOperazioniCompleted -= new VividModel.OperazioniTagliandoEventHandler(_vividModel_OnGetOperazioniCompleted);
            base.DestroyModels();
        }

        /// <summary>
        /// Mirrors the child's busy flag and reacts to a change of version.
        /// </summary>
        void _modelloViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e == null) return;
            if (e.PropertyName.Equals("IsBusy"))
            {
                IsBusy = _modelloViewModel.IsBusy;
                return;
            }

            if (e.PropertyName.Equals("bdVersioneSel"))
            {
                if (_modelloViewModel.IsSelectedObject)
                {
                    // Set just before the two requests whose completion handlers both call
                    // CheckInitCompleted.
                    semaforo = 2;
                    int idTecDoc;
                    // A failed parse leaves idTecDoc at 0, and the schedules request is still sent
                    // with 0.
                    int.TryParse(_modelloViewModel.bdVersioneSel.IdTecDoc, out idTecDoc);
                    IsBusy = true;
                    // Operations and filtered articles of the previous version are cleared before
                    // the new data arrives.
                    Operazioni = null;
                    Articoli = null;
                    _vividModel.GetTagliandiAsync(idTecDoc);
                    _vividModel.GetArticoliTagliandoAsync(_modelloViewModel.bdVersioneSel);
                }
                else
                {
                    // Without a selected object the version-dependent lists and the checked rows
                    // are emptied, and the busy flag is released.
                    Articoli = null;
                    DettagliSelezionati = null;
                    Tagliandi = null;
                    tagliandoSelezionato= null;
                    IsBusy = false;
                }
            }
        }

        private void OkOperation()
        {
            // azione dopo chiusura
            Dictionary<string, object> outparam = null;
            // Only a caller that is waiting for a result gets the rows. Otherwise the control
            // closes with null parameters.
            if (CallerState == ViewModelState.Wait)
            {
                outparam = new Dictionary<string, object>() { { REF_ARTICOLI_OPERAZIONI_SELECTED, DettagliSelezionati } };
            }

            CloseUserControl(outparam);
        }

        /// <summary>
        /// OK is enabled only after at least one item has been checked. RefreshDelegateCommand in
        /// updateSelezionati re-evaluates this, because the DettagliSelezionati setter raises no
        /// notification.
        /// </summary>
        public override bool CanSave
        {
            get
            {
                return DettagliSelezionati != null && DettagliSelezionati.Count > 0;
            }
        }

        /// <summary>
        /// Toggling IsSelected on the tracked article turns into adding or removing its row.
        /// </summary>
        void articoloSelezionato_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsSelected"))
            {
                updateSelezionati(articoloSelezionato);
            }
        }

        void operazioneSelezionata_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsSelected"))
            {
                updateSelezionati(OperazioneSelezionata);
            }
        }

        #region Public Properties

        public List<Tagliando> Tagliandi
        {
            get { return tagliandi; }
            set
            {
                tagliandi = value;
                OnPropertyChanged("Tagliandi");
            }
        }

        /// <summary>
        /// elenco operazioni tagliandi
        /// </summary>
        public ObservableCollection<OperazioneTagliando> Operazioni
        {
            get
            {
                return operazioni;
            }
            set
            {
                operazioni = value;
                OnPropertyChanged("Operazioni");
            }
        }

        public ObservableCollection<Articolo> Articoli
        {
            get { return articoli; }
            set
            {
                articoli = value;
                OnPropertyChanged("Articoli");
            }
        }

        /// <summary>
        /// Unlike the other list properties, this setter raises no PropertyChanged.
        /// </summary>
        public List<DettaglioDocumentoDataGrid> DettagliSelezionati
        {
            get { return dettagliSelezionati; }
            set { dettagliSelezionati = value; }
        }

        public ObservableCollection<OperazioneTagliando> OperazioniSelezionate
        {
            get { return operazioniSelezionate; }
            set
            {
                operazioniSelezionate = value;
                OnPropertyChanged("OperazioniSelezionate");
            }
        }



        #endregion Public Properties

        protected override void LoadDataFromInput()
        {
            Init();
        }

        /// <summary>
        /// Each call creates fresh query controllers. Only the articles controller is hooked to the
        /// editing-cancel event.
        /// </summary>
        public override void Init()
        {
            IsBusy = true;
            timestampTimer = DateTime.Now;
            // Starts the child's initialisation. Its EndInitEvent later decides whether a
            // preselected version is applied.
            _modelloViewModel.Init(); 
            QueryControllerArticoli = new QueryController();
            QueryControllerArticoli.FilteringStarted += QueryControllerArticoli_FilteringStarted;

            QueryControllerOperazioni = new QueryController();

        }

        void QueryControllerArticoli_FilteringStarted(object sender, EventArgs e)
        {
            if (_cancelEditingModeEvent != null)
            {
                _cancelEditingModeEvent(this, EventArgs.Empty);
            }
        }

      

        public override string GetLabel()
        {
            return LocRM.GetString("UCVivid");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("UCVivid");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        public bool CanChangeCategory
        {
            get { return !IsBusy; }
        }

        /// <summary>
        /// Requires both operations and articles to be loaded, because a click filters
        /// articoliTagliando by the clicked operation.
        /// </summary>
        public bool CanOperazioneClick
        {
            get { return !IsBusy && operazioni!= null && operazioni.Count>0 && articoliTagliando!=null && articoliTagliando.Count>0; }
        }
           
        private void CheckedRowOperation(object param)
        {
            if (param != null && param is Articolo)
            {

                // update selezionati
                ArticoloSelezionato = param as Articolo;
            }
        }

        /// <summary>
        /// Only one article is watched at a time. The old item is unsubscribed first, so setting
        /// the same article twice still leaves a single handler.
        /// </summary>
        protected Articolo ArticoloSelezionato
        {
            get { return articoloSelezionato; }
            set
            {
                if (articoloSelezionato != null)
                {
                    articoloSelezionato.PropertyChanged -= new PropertyChangedEventHandler(articoloSelezionato_PropertyChanged);
                }
                articoloSelezionato = value;

                if (articoloSelezionato != null)
                {
                    articoloSelezionato.PropertyChanged += new PropertyChangedEventHandler(articoloSelezionato_PropertyChanged);
                }
            }
        }

        protected OperazioneTagliando OperazioneSelezionata
        {
            get { return operazioneSelezionata; }
            set
            {
                if (operazioneSelezionata != null)
                {
                    operazioneSelezionata.PropertyChanged -= new PropertyChangedEventHandler(operazioneSelezionata_PropertyChanged);
                }
                operazioneSelezionata = value;

                if (operazioneSelezionata != null)
                {
                    operazioneSelezionata.PropertyChanged += new PropertyChangedEventHandler(operazioneSelezionata_PropertyChanged);
                }
            }
        }

        private void DoubleClickRowOperation(object param)
        {
            if (param != null && param is Articolo)
            {

                // update selezionati
                ArticoloSelezionato = param as Articolo;
                // The flip happens after the setter has subscribed, so the resulting
                // PropertyChanged reaches updateSelezionati and adds or removes the row.
                ArticoloSelezionato.IsSelected = !ArticoloSelezionato.IsSelected;


            }
            else if (param != null && param is OperazioneTagliando)
            {

                // update selezionati
                OperazioneSelezionata = param as OperazioneTagliando;
                OperazioneSelezionata.IsSelected = !OperazioneSelezionata.IsSelected;
            }
        }

        private void OperazioneClickRowOperation(object param)
        {
            if (param != null && param is OperazioneTagliando)
            {                
                OperazioneSelezionata = param as OperazioneTagliando;
                // Articles are matched by text. For example, GenericArticleNumber 123 selects the
                // articles whose VividIdPar is "123". A value of 0 or less leaves Articoli
                // unchanged.
                if (OperazioneSelezionata.GenericArticleNumber > 0)
                {
                    Articoli = new ObservableCollection<Articolo>(articoliTagliando.Where(o => o.VividIdPar == OperazioneSelezionata.GenericArticleNumber+""));
                }
            }
            
        }

        /// <summary>
        /// Only a leaf schedule, one with SubTagliandi null or empty, requests its operations.
        /// Clicking a branch changes nothing but tagliandoSelezionato.
        /// </summary>
        private void SelectedTreeNodeOperation(object param)
        {
            

            if (param != null && param is Tagliando)
            {

                tagliandoSelezionato = param as Tagliando;
                if (tagliandoSelezionato.SubTagliandi == null || tagliandoSelezionato.SubTagliandi.Length==0)
                {              
        
                    int idTecDoc;
                    // A version must already be selected here, because bdVersioneSel is read
                    // without a null check. A failed parse sends 0.
                    int.TryParse(_modelloViewModel.bdVersioneSel.IdTecDoc, out idTecDoc);
                    
                    IsBusy = true;
                    _vividModel.GetOperazioniAsync(idTecDoc, tagliandoSelezionato.Id);
                }
            }
        }

        #region Risposte di Vivid e del catalogo
        /// <summary>
        /// Tagliandi della versione: si sceglie dall'albero quello di cui vedere le operazioni
        /// </summary>
        private void _vividModel_OnGetTagliandiCompleted(object sender, TagliandiEventArgs te)
        {
            // The list is assigned through the Dispatcher, so the bound tree updates on the UI
            // thread.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                Tagliandi = te.Elenco;
                CheckInitCompleted();
            }), DispatcherPriority.Send);
        }

        /// <summary>
        /// Articoli del tagliando della versione, abbinati poi alle operazioni per VividIdPar
        /// </summary>
        private void _vividModel_OnGetArticoliTagliandoCompleted(object sender, ArticoliEventArgs ae)
        {
            // Stored directly without the Dispatcher, because it is only read later by the click
            // handler and by CanOperazioneClick.
            articoliTagliando = ae.Elenco;
            CheckInitCompleted();
        }

        /// <summary>
        /// Replaces the operations of the previous schedule and clears Articoli, which was filtered
        /// by an operation of the old list.
        /// </summary>
        private void _vividModel_OnGetOperazioniCompleted(object sender, OperazioniTagliandoEventArgs oe)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                Operazioni = new ObservableCollection<OperazioneTagliando>(oe.Elenco);
                Articoli = null;
                IsBusy = false;
            }), DispatcherPriority.Send);
        }
        #endregion

        #region Stampa check list
        /// <summary>
        /// Printing needs at least one loaded operation and no request in progress.
        /// </summary>
        public bool CanPrintCheckList
        {
            get { return !IsBusy && operazioni != null && operazioni.Count > 0; }
        }

        /// <summary>
        /// Stampa la check list delle operazioni del tagliando scelto
        /// </summary>
        private void PrintCheckListOperation()
        {
            // ToList passes a copy, so later changes to the bound collection do not alter the
            // report's data.
            InstanceIUserControlByClassNameWithParam(typeof(UCPrintReport).FullName,
                new Dictionary<string, object> { { UCPrintReportAbstractViewModel.REF_DATA_REPORT, operazioni.ToList() } },
                ViewModelState.None, ViewModelState.Filtered, ReportEnum.CheckList);
        }
        #endregion

        /// <summary>
        /// Adds the row of a newly checked item or removes the row of an unchecked one, then
        /// refreshes command states so OK follows the list.
        /// </summary>
        private void updateSelezionati(object _sel)
        {
            if (_sel != null)
            {
                if (dettagliSelezionati == null)
                {
                    dettagliSelezionati = new List<DettaglioDocumentoDataGrid>();
                }

                DettaglioDocumentoDataGrid det = null;
                bool selezionato = false;
                // An argument that is neither type leaves det null and selezionato false, so
                // Remove(null) finds nothing to remove.
                if (_sel is Articolo)
                {
                    det = ConvertArt2Dett(_sel as Articolo);
                    selezionato = ((Articolo)_sel).IsSelected;
                }
                else if (_sel is OperazioneTagliando)
                {
                    det = ConvertOpTagl2Dett(_sel as OperazioneTagliando);
                    selezionato = ((OperazioneTagliando)_sel).IsSelected;
                }

                try
                {
                    if (selezionato)
                    {
                        dettagliSelezionati.Add(det);
                    }
                    else
                    {
                        // Removal works because the converters return the row already in the list
                        // when one matches. For an unmatched item a new row is built, and Remove
                        // only returns false.
                        dettagliSelezionati.Remove(det);                        
                    }
                }
                catch (Exception e)
                {
                    Session.Instance.GoLog.Trace(this, e);
                }
                RefreshDelegateCommand();
            }
        }

        private DettaglioDocumentoDataGrid ConvertArt2Dett(Articolo art)
        {
            if (dettagliSelezionati == null)
            {
                dettagliSelezionati = new List<DettaglioDocumentoDataGrid>();
            }

            // An existing row matches when both the OE code and the Mivora code are equal, or are
            // both null on the article and on the row.
            DettaglioDocumentoDataGrid det = dettagliSelezionati.FirstOrDefault(a =>
                                                                                ((art.CodiceOE == null && a.CodiceArtOE == null) || (a.CodiceArtOE != null && a.CodiceArtOE.Equals(art.CodiceOE))) &&
                                                                                ((art.CodiceTelefonicoMivora == null && a.CodiceArtMivora == null) || (a.CodiceArtMivora != null && a.CodiceArtMivora.Equals(art.CodiceTelefonicoMivora)))
                                                                                );
            if (det == null)
            {
                // The price is divided by the conversion coefficient when that is positive. For
                // example, Prezzo 30 with coefficient 4 gives 7.5, and with coefficient 0 it stays
                // 30.
                det = new DettaglioDocumentoDataGrid()
                {
                    DescArt = art.Descrizione,
                    ArticoloAssociato = art,
                    ManodoperaQta = Utils.Double2DecimalConverter(art.TempoManodopera, 2),
                    PercMatConsArt = 0,
                    PrezArt = Utils.Double2DecimalConverter(art.Prezzo/(art.CoefficienteConversione>0? art.CoefficienteConversione:1), 2),
                    QtaArt = 1,
                    ScontoArt = 0,
                    TipoRiga = (byte)TipoRigaDocEnum.Articolo
                };
            }
            return det;
        }

        private DettaglioDocumentoDataGrid ConvertOpTagl2Dett(OperazioneTagliando op)
        {
            // Operations are matched only by name against DescArt, so two operations with the same
            // name share one row. The list is non-null here because updateSelezionati has created
            // it.
            DettaglioDocumentoDataGrid det = dettagliSelezionati.FirstOrDefault(a =>
                                                                                ((op.Name == null && a.DescArt == null) || (a.DescArt != null && a.DescArt.Equals(op.Name)))
                                                                                );
            if (det == null)
            {
                det = new DettaglioDocumentoDataGrid()
                {
                    DescArt = op.Name,
                    ManodoperaQta = 0,
                    PercMatConsArt = 0,
                    QtaArt = 1,
                    ScontoArt = 0,
                    TipoRiga = (byte)TipoRigaDocEnum.Operazione
                };
            }
            return det;
        }
    }
}
