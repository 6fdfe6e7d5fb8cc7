using System;
using System.Diagnostics;
using System.Windows;
using ObreTo.Service;
using System.Collections.ObjectModel;
using DataGridFilterLibrary.Querying;
using System.ComponentModel.DataAnnotations;
using Mivora.Common.CommonObject;
using System.Collections.Generic;
using System.Linq;
using ObreTo.Model;
using ObreTo.Utilities;
using System.Data;
using System.Windows.Controls;
using Microsoft.Win32;


namespace ObreTo.ViewModel
{
    /// <summary>
    /// View model for the tab of TipologiaAnagraf records. It loads the list asynchronously, edits,
    /// adds and deletes through TipiAnagrModel, and on selection returns the chosen record and the
    /// whole list to the caller.
    /// </summary>
    public class UCTabTipiAnagrViewModel : UserControlTabAbstractViewModel {

        // Definizioni costanti  
        public const string MODULE_CODE = "mnuTipiAnagr";
        public const string REF_TIPIANAGR_LIST = "ListaTipiAnagr";
        public const string REF_TIPIANAGR_SELECTED = "TipoAnagrSelected";
        

        #region Variabili interne
        private TipologiaAnagraf recordInCorso;
        private TipologiaAnagraf recToEdit;
        private TipiAnagrModel model;

        
        /// <summary>
        /// Lista elementi visualizzati da DataGrid
        /// </summary>
        private ObservableCollection<TipologiaAnagraf> pbListaGrid;

        /// <summary>
        /// Record attualmente scelto
        /// </summary>
        private TipologiaAnagraf pbRecScelto;

        /// <summary>
        /// Oggetto che tiene traccia dei filtri attivi in datagrid e gestisce la visualizzazione di questi
        /// </summary>
        private QueryController queryControllerTipiAnagr;

        private bool useNomeCognome;
		private bool useDenominazione;
		private bool nomeCognomeOrDenominazione;

        private string filtroDesc = "";
        #endregion Variabili interne

        #region Proprietà
        /// <summary>
        /// Oggetto che tiene traccia dei filtri attivi in datagrid e gestisce la visualizzazione di questi
        /// </summary>
        public QueryController QueryControllerTipiAnagr {
            get { return queryControllerTipiAnagr; }
            // The handler is detached from the old controller before the new one is stored, so
            // calling Init again does not leave BaseFilteringFinished attached twice. Removing
            // with a new delegate instance works because delegates with the same target and method
            // compare equal.
            set {
                if (queryControllerTipiAnagr != null)
                    queryControllerTipiAnagr.FilteringFinished -= new EventHandler<EventArgs>(BaseFilteringFinished);
                queryControllerTipiAnagr = value;
                if (queryControllerTipiAnagr != null)
                    queryControllerTipiAnagr.FilteringFinished += new EventHandler<EventArgs>(BaseFilteringFinished);
                OnPropertyChanged("QueryControllerTipiAnagr");
            }
        }
     
        /// <summary>
        /// Chiude lo UserControl
        /// </summary>
        public override void Close() {
            // Detach before Dispose so the disposed controller keeps no reference to this view
            // model.
            if (queryControllerTipiAnagr != null) {
                queryControllerTipiAnagr.FilteringFinished -= new EventHandler<EventArgs>(BaseFilteringFinished);
                queryControllerTipiAnagr.Dispose();
            }
            base.Close();
        }        

        /// <summary>
        /// Id dell'elemento scelto in edit
        /// </summary>
        public int EditIdRec {
            // There is no null guard here. recToEdit is never null after the constructor, because
            // SvuotaCampi reassigns it immediately.
            get { return recToEdit.IdTipoAn; }
            set {
                recToEdit.IdTipoAn = value;
            }
        }

        /// <summary>
        /// Descrizione dell'elemento scelto in edit
        /// </summary>
        public string EditDesc {
            get { 
                if(recToEdit == null) recToEdit = new TipologiaAnagraf();
                return recToEdit.TipiAnDesc; 
            }
            set{
                if(recToEdit == null) recToEdit = new TipologiaAnagraf();
                // AreFieldOk is compared before and after the change, so commands are refreshed
                // only when the ability to save actually flips.
                bool aOldCanSave = recToEdit.AreFieldOk;
				recToEdit.TipiAnDesc = value;
				OnPropertyChanged("EditDesc");
				if (aOldCanSave != recToEdit.AreFieldOk)
					RefreshDelegateCommand();            
            }
        }

        /// <summary>
        /// Indicatore se usare o nomeCognome o la denominazione
        /// </summary>
        public bool bdUseNomeCognome {
            get { 
                return (recToEdit != null) ? recToEdit.UseNomeCognome : false; 
            }
            set {
                if (recToEdit == null) recToEdit = new TipologiaAnagraf();
                bool aOldCanSave = recToEdit.AreFieldOk;
                // The two flags are kept mutually exclusive: assigning one sets the other to its
                // negation. Both notifications are raised because both values change.
                recToEdit.UseNomeCognome = value;
                recToEdit.UseDenominazione = !value;
                OnPropertyChanged("bdUseNomeCognome");
                OnPropertyChanged("bdUseDenominazione");
                if (aOldCanSave != recToEdit.AreFieldOk)
                    RefreshDelegateCommand();
            }
        }

        /// <summary>
        /// Indicatore se usare la denominazione o NomeCognome
        /// </summary>
        public bool bdUseDenominazione {
            get {
                return (recToEdit != null) ? recToEdit.UseDenominazione : false;
            }
            set {
                if (recToEdit == null) recToEdit = new TipologiaAnagraf();
                bool aOldCanSave = recToEdit.AreFieldOk;
                recToEdit.UseDenominazione = value;
                recToEdit.UseNomeCognome = !value;
                OnPropertyChanged("bdUseDenominazione");
                OnPropertyChanged("bdUseNomeCognome");
                if (aOldCanSave != recToEdit.AreFieldOk)
                    RefreshDelegateCommand();
            }
        }

        /// <summary>
        /// Indicatore se almeno uno scelto fra bdUseNomeCognome e bdUseDenominazione
        /// </summary>
        [Required(ErrorMessage = "ruleFlagUseNomeCognomeOrUseDenominazioneRequire")]
        public bool NomeCognomeOrDenominazione {
            get { return nomeCognomeOrDenominazione; }
            set { nomeCognomeOrDenominazione = value; }
        }

        /// <summary>
        /// Descrizione in ricerca
        /// </summary>
        public string FiltroDesc {
            get { return filtroDesc; }
            set { 
                filtroDesc = value;
                OnPropertyChanged("FiltroDesc");
            }
        }

        /// <summary>
        /// Elemento della griglia scelto da utente
        /// </summary>
        public TipologiaAnagraf PbRecScelto {
            get { return pbRecScelto; }
            set {
                pbRecScelto = value;
                // Keeps the base class's SelectedItemInGrid aligned with the grid selection.
                this.SelectedItemInGrid = value;
                OnPropertyChanged("PbRecScelto");
            }
        }

        /// <summary>
        /// Elenco elementi da visualizzare nella griglia
        /// </summary>
        public ObservableCollection<TipologiaAnagraf> PbListaGrid {
            get { return pbListaGrid; }
            set {
                pbListaGrid = value;
                OnPropertyChanged("PbListaGrid");
            }
        }
        #endregion Proprietà

        /// <summary>
        /// Costruttore di base
        /// </summary>
        public UCTabTipiAnagrViewModel() : base() {
            InitModels();
            SvuotaCampi();
            InitDelegateCommand();
        }

        /// <summary>
        /// Crea i modelli per il caricamento dei dati
        /// </summary>
        public override void InitModels() {
            this.model = new TipiAnagrModel();
            this.model.OnGetElencoCompleted += new TipiAnagrModel.TipiAnagrEventHandler(model_OnGetElencoCompleted);
            // Registered with the base so the base model handling also covers this model.
            AddBaseModel(this.model);
            base.InitModels();
        }

        /// <summary>
        /// Inizializza lo UserControl
        /// </summary>
        public override void Init(){
            // Stays busy until model_OnGetElencoCompleted clears the flag.
            IsBusy = true;

            // A new controller on every Init. The property setter moves the FilteringFinished
            // handler from the previous controller.
            QueryControllerTipiAnagr = new QueryController();
            this.model.GetElencoAsync("");
        }

        /// <summary>
        /// Carica dati da input
        /// </summary>
        protected override void LoadDataFromInput() {            
            Init();
        }
        
        /// <summary>
        /// Carica i dati relativi all'elemento scelto
        /// </summary>
        protected override void SelOperation() {
            // Passiamo alla finestra chiamante l'elemento scelto
            CloseUserControl(new Dictionary<string, object>() {
                {REF_TIPIANAGR_SELECTED, PbRecScelto}
                ,{REF_TIPIANAGR_LIST, PbListaGrid}
            });            
        }

        void model_OnGetElencoCompleted(object sender, TipiAnagrEventArgs pe) {
            // The collection is replaced, not refilled, so the PbListaGrid notification is what
            // rebinds the grid. Later saves and deletes edit this instance in place.
            PbListaGrid = new ObservableCollection<TipologiaAnagraf>(pe.Elenco);
            IsBusy = false;
        }
        
        /// <summary>
        /// Distrugge gli eventi associati a Model
        /// </summary>
        public override void DestroyModels() {
            // Mirrors the subscription made in InitModels.
            this.model.OnGetElencoCompleted -= new TipiAnagrModel.TipiAnagrEventHandler(model_OnGetElencoCompleted);
			 
            base.DestroyModels();
        }
        
        

        /// <summary>
        /// Ritrona la label del codice modulo
        /// </summary>
        public override string GetLabel() {
            // Gestione ei Tag del TabItem
            return GetLabel("UCTabTipiAnagr");
            
        }
        
        /// <summary>
        /// Restituisce la stringa da far visualizzare in NavBar
        /// </summary>
        public override void SetLabelNavBar() {
            LabelNavBar = GetLabelNavBar("UCTabTipiAnagr");
        }        

        /// <summary>
        /// Ritorna il codide del modulo
        /// </summary>
        /// <returns></returns>
        public override string GetModuleCode() {
            return MODULE_CODE;
        }
        
        /// <summary>
        /// Svuota tutti i campi
        /// </summary>
        protected override void SvuotaCampi() {
            recToEdit = null;
            recToEdit = new TipologiaAnagraf() { IdTipoAn = 0 };
            // Setters are used instead of fields so bindings and command state get notified.
            EditDesc = "";
            // Because the flags are exclusive, this pair of calls ends with UseNomeCognome = true
            // and UseDenominazione = false. false on NomeCognome sets Denominazione true, then
            // false on Denominazione sets NomeCognome back to true.
            bdUseNomeCognome = false;
            bdUseDenominazione = false;            
            this.seEditRecord = false;
            this.seNewRecord = false;
            OnPropertyChanged("OkEditCodice");
            OnPropertyChanged("OkEditCampi");
            OnPropertyChanged("CanUndo");
            recordInCorso = null;
            this.PbRecScelto = null;
        }
        #region Bindings
        /// <summary>
        /// Attiva disattiva il tasto Modifica nella pagina
        /// </summary>
        public override bool CanModify {
            get {
                bool aOk = base.CanModify;
                // Modify stays disabled while an edit is already in progress.
                aOk &= (pbRecScelto != null && PbRecScelto.TipoIsEditable && !seEditRecord);
                return aOk;
            }
        }
        
        
        /// <summary>
        /// Attiva disattiva il tasto Stampa in pagina su abilitazione o meno
        /// </summary>
        public override bool CanPrint {
            get {
                return false;
            }
        }        
        
        /// <summary>
        /// Indica se è possibile salvare il record in corso
        /// </summary>
        public override bool CanSave {
            get {
                bool aOk = (recToEdit != null);
                if (aOk) {
                    aOk = recToEdit.AreFieldOk;
                }
                return (base.CanSave && aOk);
            }
        }
        
        
        /// <summary>
        /// Attiva disattiva il tasto Cerca in pagina su abilitazione o meno
        /// </summary>
        public override bool CanSearch {
            get {
                return false;
            }
        }

        /// <summary>
        /// Attiva disattiva il tasto cancella 
        /// </summary>
        public override bool CanDelete {
            get {
                bool aOk = base.CanDelete;
                if (aOk) {
                    // Deletion is allowed for an editable selected item or for the record
                    // currently loaded in edit.
                    aOk = (PbRecScelto != null && PbRecScelto.TipoIsEditable) || recordInCorso != null;
                }
                return aOk;
            }
        }
        /// <summary>
        /// Indica se è possibile cancellare la ricerca
        /// </summary>
        public override bool CanClearSearch {
            get {
                // Valid only after Init has created the controller.
                return (QueryControllerTipiAnagr.FilteredCollection != null);
            }
        }
        #endregion Bindings

        #region Azioni


        /// <summary>
        /// Operazione per la creazione di un nuovo elemento.
        /// </summary>
        public override void NewRecord() {
            SvuotaCampi();
            seEditRecord = false;
            seNewRecord = true;
            OnPropertyChanged("OkEditCodice");
            OnPropertyChanged("OkEditCampi");
            OnPropertyChanged("CanUndo");
            // Raises notifications and the command refresh for the default choice even though
            // SvuotaCampi left the same value.
            this.bdUseNomeCognome = true;
        }

        /// <summary>
        /// Operazione per la modifica di un elemento esistente.
        /// </summary>
        public override void EditRecord() {
            if (pbRecScelto != null) {
                recordInCorso = pbRecScelto;
                // A fresh object that carries only the id, so the grid item stays untouched until
                // the save succeeds.
                recToEdit = new TipologiaAnagraf() { IdTipoAn = recordInCorso.IdTipoAn};
                EditDesc = pbRecScelto.TipiAnDesc;
                // The order matters: the last assignment wins. The result is always UseNomeCognome
                // from the source and UseDenominazione as its negation, even if the source had
                // both flags equal.
                this.bdUseDenominazione = pbRecScelto.UseDenominazione;
                this.bdUseNomeCognome = pbRecScelto.UseNomeCognome;
                pbRecScelto.TipoIsEditable = true;
                seEditRecord = true;
                seNewRecord = false;
                OnPropertyChanged("OkEditCodice");
                OnPropertyChanged("OkEditCampi");
                OnPropertyChanged("CanUndo");
            }
        }

        /// <summary>
        /// Operazione per il salvataggio del record in edit.
        /// </summary>
        public override void SaveRecord() {
            // Salvataggio tramite il model
            int aCount = 0;
            // A null recordInCorso means a new record. A positive result from AddNew is taken as
            // the new id.
            if (recordInCorso == null) { // New Record
                recToEdit.IdTipoAn = 0;
                aCount = model.AddNew(recToEdit);
                if (aCount > 0) {
                    recToEdit.IdTipoAn = aCount;
                    // The same instance goes into the grid. SvuotaCampi then replaces recToEdit,
                    // so later edits cannot alter the added item.
                    this.PbListaGrid.Add(recToEdit);
                }
            }
            else {
                aCount = model.Update(recToEdit);
                if (aCount > 0) {
                    // Fields are copied into the existing grid instance so the row object is kept.
                    // If no item has that id, the grid is not updated.
                    var tipo = this.PbListaGrid.Where(b => b.IdTipoAn == recToEdit.IdTipoAn).FirstOrDefault();
                    if (tipo != null) {
                        tipo.TipiAnDesc = recToEdit.TipiAnDesc;
                        tipo.UseNomeCognome = recToEdit.UseNomeCognome;
                        tipo.UseDenominazione = recToEdit.UseDenominazione;
                    }
                }
            }
            // Zero or negative counts are reported as errors. The localized message uses "|" as a
            // line separator.
            if (aCount > 0) {
                SvuotaCampi();

                // Si ricarica la selezione se l'utente ha cercato 
                if (seHaCercato) {
                    FiltraRecord();
                }
            }
            else {
                // Segnalazione errore
                ShowMessage(LocRM.GetString(Utils.GetErrorMessage(aCount)).Replace("|", Environment.NewLine),
                                         MessageBoxButton.OK,
                                         MessageBoxImage.Error);
            }
            
        }

        /// <summary>
        /// Pulisci i filtri
        /// </summary>
        public override void ClearFilter() {
            QueryControllerTipiAnagr.ClearFilter();
        }

        /// <summary>
        /// Filtro: non gestito in questa pagina
        /// </summary>
        public override void FiltraRecord() {}

        /// <summary>
        /// Cancella il record scelto
        /// </summary>
        public override void DeleteRecord() { 
            // The selected grid item is the delete target unless an edit is in progress with its
            // own recordInCorso.
            if ((recordInCorso == null || !seEditRecord) && PbRecScelto != null)
                recordInCorso = PbRecScelto;
            try {
                DialogService.Show( LocRM.GetString("Elimina"),
                                    LocRM.GetString("ERR_UC_CONFIRM_DELETE"),
                                    MessageBoxButton.YesNo,
                                    MessageBoxImage.Question,
                                    delegate(MessageBoxResult result) {
                                        if (result.Equals(MessageBoxResult.Yes)) {
                                            // recordInCorso is read when the dialog callback runs,
                                            // not when DeleteRecord was called.
                                            int aResult = model.DeleteRecord(recordInCorso.IdTipoAn);
                                            // Only negative results are errors here. Zero counts
                                            // as success, unlike in SaveRecord. The message uses
                                            // "|" as a line separator.
                                            if (aResult < 0)
                                                ShowMessage(LocRM.GetString(Utils.GetErrorMessage(aResult)).Replace("|", Environment.NewLine),
                                                                MessageBoxButton.OK, MessageBoxImage.Error);
                                            else {                                                
                                                // Removal is by reference. This works because
                                                // recordInCorso is the grid instance taken from
                                                // PbRecScelto.
                                                this.PbListaGrid.Remove(recordInCorso);                                                
                                                SvuotaCampi();
                                                // Si ricarica la selezione se l'utente ha cercato
                                                if (seHaCercato) {
                                                    FiltraRecord();
                                                }
                                            }
                                        }
                                    }
                                );
            }
            catch (Exception pe) {
                // Exceptions are only logged, and no message reaches the user.
                Service.Session.Instance.GoLog.Trace(this, pe);
            }
        }

        /// <summary>
        /// Stampa: non gestito in questa pagina
        /// </summary>
        public override void PrintRecords() {}
        #endregion Azioni

        public delegate void NewEventHandler(object sender);
    }

}
