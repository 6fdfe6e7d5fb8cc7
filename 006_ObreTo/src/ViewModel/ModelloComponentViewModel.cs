/*
 * Drives a cascading brand, model and version picker for vehicles on top of a ParcoAutoModel. Init
 * loads the brands. Picking a brand requests its models, and picking a model requests its
 * versions; each ParcoAutoModel completion event is marshalled to the Dispatcher before the
 * matching OnGetElenco...Completed handler fills the bound list. IsBusy is set when a request
 * starts and cleared at the end of the chain, and it gates the commands. SetFromCEInfo starts the
 * same chain from plate data held in _infoTarga; the model and version handlers use that data to
 * auto-select entries, then clear it. The chosen version is mirrored into SelectedObject and flips
 * the view front or back.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.ServiceModel;
using Mivora.Common.CommonObject;
using ObreTo.Model;
using ObreTo.Command;
using System.Collections.ObjectModel;
using System.Linq;
using ObreTo.Utilities;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// ViewModel per la selezione della versione di un modello e di una marca del parco auto
    /// </summary>
    [Serializable]
    public class ModelloComponentViewModel : AbstractComponentViewModel
    {
        #region Variables
        /// <summary>
        /// riferimento per individuare il modello nell'InputArguments
        /// </summary>
        public const string REF_MODELLO_SELEZIONATO = "modelloSelezionato";

        /// <summary>
        /// Modelli
        /// </summary>
        private ParcoAutoModel _parcoAutoModel;       
        #endregion

        #region "Events"
        /// <summary>
        /// Evento scatenato quando la variabile booleana isSelected viene disabilitata.
        /// </summary>
        public event EventHandler ShowFrontViewEvent;
        /// <summary>
        /// Evento scatenato quando viene selezionata una versione e la variabile booleana isSelected viene abilitata.
        /// </summary>  
        public event EventHandler ShowBackViewEvent;
        #endregion

        #region "Delegate"
        /// <summary>
        /// Signatures used to hand each completion's event args to Dispatcher.BeginInvoke.
        /// </summary>
        public delegate void HandlerMarcheComplete(MarcheEventArgs ae);
        public delegate void HandlerModelliComplete(ModelliEventArgs ae);
        public delegate void HandlerVersioniComplete(VersioniEventArgs ae);

        /// <summary>
        /// Riferimento al command da utilizzare per la selezione della versione relativa ad una marca e ad un modello
        /// del parco auto.
        /// </summary>
        public DelegateCommand SelectionVersioneChangedCommand { get; set; }
        /// <summary>
        /// Riferimento al command da utilizzare per l'evento change relativo alla marca
        /// </summary>
        public DelegateCommand ChangedMarcaCommand { get; set; }
        /// <summary>
        /// Riferimento al command da utilizzare per l'evento change relativo al modello
        /// </summary>
        public DelegateCommand ChangedModelloCommand { get; set; }
        /// <summary>
        /// Riferimento al command da utilizzare per l'evento click sul pulsante Cancel
        /// </summary>
        public DelegateCommand CancelComponentCommand { get; set; }
        #endregion

        /// <summary>
        /// Specilizzazione del costruttore della classe 'padre' in cui e' stato specificato lo stato
        /// </summary>
        /// <param name="stato">stato in cui inizializzare il controller</param>
        public ModelloComponentViewModel(ViewModelState stato)
        {           
            // Assigning through the State override also notifies bdIsModifyEnabled.
            State = stato;

            // Written to the field rather than the property, so no ShowFront/ShowBack event fires
            // during construction.
            isSelectedObject = State == ViewModelState.Selected;

            // Creates _parcoAutoModel and subscribes to its completion events; every request
            // method relies on it.
            InitModels();

            // Version selection is allowed only once a model is chosen (IsEnabledVersione) and no
            // request is pending.
            SelectionVersioneChangedCommand = new DelegateCommand(o => SelectionVersioneChangedOperation(o), o => IsEnabledVersione && !IsBusy);
            ResetComponentCommand = new DelegateCommand(o => ResetComponentOperation(), o => CanReset);
            CancelComponentCommand = new DelegateCommand(o => CancelComponentOperation(), o => CanReset);
            ChangedMarcaCommand = new DelegateCommand(o => ChangedMarcaOperation(o), o => !IsBusy);
            ChangedModelloCommand = new DelegateCommand(o => ChangedModelloOperation(o), o => !IsBusy);           
        }

        /// <summary>
        /// Aggiorna lo stato di abilitazione dei command del ViewModel in base allo stato delle relative condizioni
        /// </summary>
        protected override void ResetDelegateCommandsConditioned()
        {
            // Called from the bdMarcaSel, bdModelloSel and bdVersioneSel setters whenever the
            // selection changes.
            RaiseCanExecuteForDelegateCommand(SelectionVersioneChangedCommand);
            RaiseCanExecuteForDelegateCommand(ResetComponentCommand);
            RaiseCanExecuteForDelegateCommand(CancelComponentCommand);
        }
        /// <summary>
        /// Aggiorna lo stato di abilitazione dei command del ViewModel
        /// </summary>
        protected override void ResetDelegateCommandsUnConditioned()
        {
            // The CanExecute of the brand and model change commands depends only on IsBusy.
            RaiseCanExecuteForDelegateCommand(ChangedMarcaCommand);
            RaiseCanExecuteForDelegateCommand(ChangedModelloCommand);
        }

        public override void InitModels()
        {
            _parcoAutoModel = new ParcoAutoModel();
            // Handlers run on whatever thread the model raises from, so each one only forwards its
            // args to the Dispatcher.
            _parcoAutoModel.OnGetMarcheCompleted += new ParcoAutoModel.MarcheEventHandler(_parcoAutoModel_OnGetMarcheCompleted);
            _parcoAutoModel.OnGetModelliCompleted += new ParcoAutoModel.ModelliEventHandler(_parcoAutoModel_OnGetModelliCompleted);
            _parcoAutoModel.OnGetVersioniCompleted += new ParcoAutoModel.VersioniEventHandler(_parcoAutoModel_OnGetVersioniCompleted);            
            this.AddBaseModel(_parcoAutoModel);
            base.InitModels();
        }

        public override void DestroyModels()
        {
            // Removing a freshly created delegate works because delegate equality compares target
            // and method, so these lines detach the handlers added in InitModels.
            _parcoAutoModel.OnGetMarcheCompleted -= new ParcoAutoModel.MarcheEventHandler(_parcoAutoModel_OnGetMarcheCompleted);
            _parcoAutoModel.OnGetModelliCompleted -= new ParcoAutoModel.ModelliEventHandler(_parcoAutoModel_OnGetModelliCompleted);
            _parcoAutoModel.OnGetVersioniCompleted -= new ParcoAutoModel.VersioniEventHandler(_parcoAutoModel_OnGetVersioniCompleted);
            base.DestroyModels();
        }

        /// <summary>
        /// Specializzazione del costruttore della classe genitore
        /// </summary>
        public ModelloComponentViewModel() : this(ViewModelState.New) { }

        /// <summary>
        ///  Per disabilitare il pulsante in modalità modifica
        /// </summary>
        public bool bdIsModifyEnabled
        {
            // Filtered is the state LoadDataFromInput sets when a version arrives as input, so
            // modification is disabled there.
            get { return State != ViewModelState.Filtered; }
        }

        /// <summary>
        /// Override della proprietà State per notificare il binding 
        /// </summary>
        public override ViewModelState State
        {
            get
            {
                return base.State;
            }
            set
            {
                base.State = value;
                // bdIsModifyEnabled is computed from State, so the binding must be told whenever
                // State changes.
                OnPropertyChanged("bdIsModifyEnabled");
            }
        }

        /// <summary>
        /// Override dell'operazione di reset dello stato del componente.
        /// </summary>
        public override void ResetComponentOperation()
        {
            // With a version selected, brand and model stubs are rebuilt from its ids, and models
            // and versions are requested again so the lists match it. The stubs carry no
            // description, which lets OnGetElencoVersioniCompleted swap them for the full list
            // entries.
            if (bdVersioneSel != null)
            {
                marcaSel = new Marca { Id = bdVersioneSel.IdMarca };
                // Passing null keeps the stub in marcaSel and only triggers the GetModelli request
                // for its Id.
                ChangedMarcaOperation(null);
                modelloSel = new Modello { IdModello = bdVersioneSel.IdModello, IdMarca = bdVersioneSel.IdMarca };
                ChangedModelloOperation(null);
                // Cleared after the reloads are requested; the setter raises ShowFrontViewEvent
                // because the version no longer counts as selected.
                bdVersioneSel = null;
            }
            else
            {
                // Without a version, brand and model are cleared and the lists are left as they
                // are.
                bdMarcaSel = null;
                bdModelloSel = null;
            }

            State = ViewModelState.New;

            OnPropertyChanged("bdVersione");
            base.ResetComponentOperation();
        }

        public void CancelComponentOperation()
        {
            // Unlike a reset, every selection is cleared and no request is issued. versioneSel is
            // nulled first, so the bdVersioneSel setter sees null as both old and new value and
            // skips the command refresh.
            versioneSel = null;
            bdVersioneSel = null;
            bdModelloSel = null;
            bdMarcaSel = null;

            OnPropertyChanged("bdVersione");
            OnPropertyChanged("bdVersioneSel");

            State = ViewModelState.New;
            base.ResetComponentOperation();
        } 
        
        /// <summary>
        /// Operazione da effettuare per la selezione di una versione prelevata dalla lista dei
        /// versioni.
        /// </summary>
        /// <param name="param">oggetto versione selezionato</param>
        public void SelectionVersioneChangedOperation(object param)
        {
            // Anything other than a Versione, including null, is ignored.
            if (param != null && param is Versione)
            {
                bdVersioneSel = param as Versione;               
            }
        }

        #region "Emitter Event Handler Models"        
        private void _parcoAutoModel_OnGetMarcheCompleted(object sender, MarcheEventArgs ae)
        {
            // Send is the highest Dispatcher priority, so the list update is queued ahead of other
            // pending UI work.
            Dispatcher.BeginInvoke(new HandlerMarcheComplete(OnGetElencoMarcheCompleted), System.Windows.Threading.DispatcherPriority.Send, ae);
        }
        private void _parcoAutoModel_OnGetModelliCompleted(object sender, ModelliEventArgs ae)
        {
            Dispatcher.BeginInvoke(new HandlerModelliComplete(OnGetElencoModelliCompleted), System.Windows.Threading.DispatcherPriority.Send, ae);
        }
        private void _parcoAutoModel_OnGetVersioniCompleted(object sender, VersioniEventArgs ae)
        {          
            Dispatcher.BeginInvoke(new HandlerVersioniComplete(OnGetElencoVersioniCompleted), System.Windows.Threading.DispatcherPriority.Send, ae);
        }        
        #endregion

        /// <summary>
        /// Carica i dati passati in input
        /// </summary>
        protected override void LoadDataFromInput()
        {
            // Only a Versione stored under REF_MODELLO_SELEZIONATO preselects a version and puts
            // the component in Filtered state; any other input resets it to New with no selection.
            if (InputArguments != null &&
                InputArguments.ContainsKey(REF_MODELLO_SELEZIONATO) &&
                InputArguments[REF_MODELLO_SELEZIONATO] is Versione &&
                InputArguments[REF_MODELLO_SELEZIONATO] != null)
            {
                bdVersioneSel = (Versione)InputArguments[REF_MODELLO_SELEZIONATO];
                State = ViewModelState.Filtered;
            }
            else
            {
                bdVersioneSel = null;
                State = ViewModelState.New;
            }
        }
        
        #region "Emitter Event Override Var"
        public void Init()
        {
            try
            {
                // The result arrives through OnGetElencoMarcheCompleted; exceptions raised here
                // are only logged.
                _parcoAutoModel.GetMarche();

            }
            catch (Exception ex)
            {
                Service.Session.Instance.GoLog.Trace(this, ex);
            }
        }      
        #endregion

        #region "Receiver Event Override Var"
        private void OnGetElencoMarcheCompleted(MarcheEventArgs ae)
        {
            try
            {
                // Replacing the collection, rather than filling it, lets the setter notify
                // bdMarcheList.
                bdMarcheList = new ObservableCollection<Marca>(ae.List);

                // Outside New state, the selection test used by bdVersioneSel is applied again, so
                // the view flips to the matching side once the brands are loaded.
                if (State != ViewModelState.New)
                {
                    IsSelectedObject = versioneSel != null &&(versioneSel.IdVersione > 0 || (versioneSel.IdVersione == 0 && versioneSel.IdModello > 0));
                }

                // Raised whether or not a version is preselected.
                RaiseEndInitEvent();
            }
            catch (Exception ex)
            {
                Service.Session.Instance.GoLog.Trace(this, ex);
            }
        }

        private void OnGetElencoModelliCompleted(ModelliEventArgs ae)
        {
            try
            {
                bdModelliList = new ObservableCollection<Modello>(ae.List);

                // When the plate data carries a model id, the matching model is selected and its
                // versions requested, which keeps IsBusy set until OnGetElencoVersioniCompleted
                // ends the chain.
                if (_infoTarga != null && _infoTarga.Model > 0)
                {
                    Modello mod = bdModelliList.FirstOrDefault(n => n.IdModello == _infoTarga.Model);

                    if (mod != null)
                    {
                        bdModelloSel = mod;
                        ChangedModelloOperation(mod);
                    }
                    else
                    {
                        // If no model matches and none is selected, the plate chain stops here; if
                        // a model is already selected, _infoTarga and IsBusy are left unchanged.
                        if (bdModelloSel == null)
                        {
                            _infoTarga = null;
                            IsBusy = false;
                        }
                    }
                }
                else
                {
                    _infoTarga = null;
                    IsBusy = false;
                }
            }
            catch (Exception ex)
            {
                Service.Session.Instance.GoLog.Trace(this, ex);
            }
        }

        private void OnGetElencoVersioniCompleted(VersioniEventArgs ae)
        {
            try
            {
                // The setter stores the list in versioneList, which the plate filter below reads.
                bdVersioniList = new ObservableCollection<Versione>(ae.List);

                // Plate path: keeps versions whose IdVersione is among _infoTarga.Versions and
                // whose CodiceMotore matches, or all of them when no engine code is given. If none
                // match the engine code, the code is dropped. E.g. with Versions {10,11}, engine X
                // and a list of 10(X), 11(Y), 12(X), the first pass gives [10]; with engine Z
                // nothing matches, and the fallback gives [10,11].
                if (_infoTarga != null && _infoTarga.Versions != null && _infoTarga.Versions.Any() && versioneList != null && versioneList.Any())
                {
                    List<Versione> vers = versioneList.Where(v => _infoTarga.Versions.Contains(v.IdVersione) && (String.IsNullOrWhiteSpace(_infoTarga.CodiceMotore) ||_infoTarga.CodiceMotore.Equals(v.CodiceMotore))).ToList();
                   
                    if (vers.Count == 0)
                    {
                        vers = versioneList.Where(v => _infoTarga.Versions.Contains(v.IdVersione)).ToList();
                    }

                    // A single candidate is selected outright; otherwise the bound list is
                    // narrowed to the candidates, which may be empty, so the user can choose.
                    if (vers.Count == 1)
                        bdVersioneSel = vers[0];
                    else
                        bdVersioniList = new ObservableCollection<Versione>(vers);
                }
                else
                {
                    if (State == ViewModelState.New)
                    {
                        // A brand with an Id but no description is the stub made by
                        // ResetComponentOperation. It is replaced by the full entry from
                        // bdMarcheList, and the model stub likewise from bdModelliList.
                        if (marcaSel != null && marcaSel.Id>0 && String.IsNullOrWhiteSpace(marcaSel.Descrizione))
                        {
                            int idTmp = marcaSel.Id;
                            bdMarcaSel = bdMarcheList.FirstOrDefault(m => m.Id == idTmp);
                            if (modelloSel != null && modelloSel.IdModello>0 &&  modelloList != null)
                            {
                                idTmp = modelloSel.IdModello;
                                bdModelloSel = bdModelliList.FirstOrDefault(m=>m.IdModello == idTmp);
                            }
                        }                      
                    }                    
                }
                // Every completed version load ends the plate chain and clears the busy flag.
                _infoTarga = null;
                IsBusy = false;
            }
            catch (Exception ex)
            {
                Service.Session.Instance.GoLog.Trace(this, ex);
            }
        }
        #endregion

        /// <summary>
        /// Permette di abilitare o disabilitare i controlli che dipendono dalla marca del veicolo
        /// </summary>
        public Boolean IsEnabledModello { get { return marcaSel != null; } }
 
        /// <summary>
        /// Permette di abilitare o disabilitare i controlli che dipendono dal modello del veicolo
        /// </summary>
        public Boolean IsEnabledVersione { get { return modelloSel != null; } }

        #region IsSelected
        /// <summary>
        /// Backing field; the bdVersioneSel setter also overwrites it briefly to hold the old
        /// value's selection status.
        /// </summary>
        private Boolean isSelectedObject = false;
        /// <summary>
        /// Proprietà booleana generalmente utilizzata dalle view. Permette di determinare se una versione sarà o non sarà
        /// impostata come selezionata base sulla variabile di stato passata nel costruttore
        /// </summary>
        public override Boolean IsSelectedObject
        {
            get
            {
                return isSelectedObject; 
            }
            set
            {
                isSelectedObject = value;

                // True raises ShowBackViewEvent and false raises ShowFrontViewEvent on every
                // assignment, even when the value is unchanged.
                if (isSelectedObject && ShowBackViewEvent != null)
                    ShowBackViewEvent(this, EventArgs.Empty);
                else if (!isSelectedObject && ShowFrontViewEvent != null)
                    ShowFrontViewEvent(this, EventArgs.Empty);

            }
        } 
        #endregion

        #region bdMarcheList
        private ObservableCollection<Marca> marcaList;
        /// <summary>
        /// proprietà marcaList
        /// </summary>
        public ObservableCollection<Marca> bdMarcheList
        {
            get
            {
                return marcaList;
            }

            set
            {
                marcaList = value;
                OnPropertyChanged("bdMarcheList");
            }
        }
        #endregion

        #region bdModelliList
        private ObservableCollection<Modello> modelloList;
        /// <summary>
        /// proprietà modelloList
        /// </summary>
        public ObservableCollection<Modello> bdModelliList
        {
            get
            {
                return modelloList;
            }

            set
            {
                modelloList = value;
                OnPropertyChanged("bdModelliList");
            }
        }
        #endregion

        #region bdVersioniList
        private ObservableCollection<Versione> versioneList;
        /// <summary>
        /// proprietà versioniList
        /// </summary>
        public ObservableCollection<Versione> bdVersioniList
        {
            get
            {
                return versioneList;
            }

            set
            {
                versioneList = value;
                OnPropertyChanged("bdVersioniList");
            }
        }
        #endregion        

        /// <summary>
        /// Operazione da effettuare per la selezione di una marca prelevata dalla lista delle marche
        /// </summary>
        /// <param name="param">oggetto marca selezionato</param>
        public void ChangedMarcaOperation(object param)
        {
            if (param != null && param is Marca)
            {
                marcaSel = (Marca)param;
            }

            // With a null param the current marcaSel is reused, as ResetComponentOperation relies
            // on; a brand with Id 0 or less issues no request.
            if (marcaSel != null && marcaSel.Id>0)
            {
                IsBusy = true;
                _parcoAutoModel.GetModelli(marcaSel.Id);              
            }
        }

        /// <summary>
        /// Operazione da effettuare per la selezione di un modello prelevato dalla lista dei modelli
        /// </summary>
        /// <param name="param">oggetto modello selezionato</param>
        public void ChangedModelloOperation(object param)
        {
            if (param != null && param is Modello)
            {
                modelloSel = (Modello)param;
            }

            // Versions are requested with the model's own IdMarca, not with marcaSel.
            if (modelloSel != null && modelloSel.IdModello>0)
            {
                IsBusy = true;
                _parcoAutoModel.GetVersioni(modelloSel.IdMarca, modelloSel.IdModello);
            }
        }

        #region Marca trovata dal sistema
        /// <summary>
        /// Private backing properties: writing them directly, as the Changed...Operation methods
        /// do, skips the notifications and command refresh performed by the public bd* setters.
        /// </summary>
        Marca marcaSel { get; set; }
        public Marca bdMarcaSel
        {
            get
            {
                return marcaSel;
            }
            set
            {
                marcaSel = value;
                OnPropertyChanged("bdMarcaSel");
                OnPropertyChanged("IsEnabledModello");
                OnPropertyChanged("IsEnabledVersione");
                ResetDelegateCommandsConditioned();
            }
        }

        Modello modelloSel { get; set; }
        public Modello bdModelloSel
        {
            get
            {
                return modelloSel;
            }
            set
            {
                modelloSel = value;
                OnPropertyChanged("bdModelloSel");
                OnPropertyChanged("IsEnabledVersione");
                ResetDelegateCommandsConditioned();
            }
        }

        Versione versioneSel { get; set; }
        public Versione bdVersioneSel
        {
            get
            {
                return versioneSel;
            }
            set
            {
                // Selection status of the old value: a version counts as selected when IdVersione
                // > 0, or when IdVersione is 0 and IdModello > 0. E.g. an old null gives false and
                // a new {IdVersione 0, IdModello 5} gives true, so the commands are refreshed and
                // ShowBackViewEvent is raised.
                isSelectedObject = versioneSel != null && (versioneSel.IdVersione > 0 || (versioneSel.IdVersione == 0 && versioneSel.IdModello > 0));
                versioneSel = value;
                SelectedObject = value;
                // Commands are refreshed only when the selection status flips.
                if (isSelectedObject != (versioneSel != null && (versioneSel.IdVersione > 0 || (versioneSel.IdVersione == 0 && versioneSel.IdModello > 0))))
                    ResetDelegateCommandsConditioned();

                IsSelectedObject = versioneSel != null && (versioneSel.IdVersione > 0 || (versioneSel.IdVersione == 0 && versioneSel.IdModello > 0));
                OnPropertyChanged("bdVersioneSel");

            }
        }

        public string bdVersione
        {
            // Read-only, so code that changes versioneSel raises "bdVersione" itself.
            get { return versioneSel != null ? versioneSel.DescrizioneVersione : null; }
        }

        /// <summary>
        /// Plate data for a pending auto-selection; set by SetFromCEInfo and cleared when the chain
        /// ends or finds no model.
        /// </summary>
        CEInfoTarga _infoTarga= null;
        public void SetFromCEInfo(CEInfoTarga info)
        {
            try
            {
                _infoTarga = info;
                // Prior selections are cleared before the plate chain starts, so a leftover brand,
                // model or version can't mix with the new data.
                this.CancelComponentOperation();
                
                // Needs the brands loaded by Init; if bdMarcheList is null, the resulting
                // exception is logged. If no brand matches info.Brand, no request is made and
                // _infoTarga stays set.
                foreach (Marca m in bdMarcheList)
                {
                    if (m.Id == info.Brand)
                    {
                        bdMarcaSel = m;

                        this.ChangedMarcaOperation(bdMarcaSel);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Service.Session.Instance.GoLog.Add(this, ex);
            }
        }

        public bool IsExpiredCEInfoTarga
        {
            get
            {
                // Returns false whenever no plate data is pending, including after a completed
                // chain has cleared _infoTarga.
                if (_infoTarga == null)
                    return false;

                return _infoTarga.IsExpiredRevision;
            }
        }
        #endregion
    }
}
