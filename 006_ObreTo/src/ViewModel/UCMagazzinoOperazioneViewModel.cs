/*
 * Edits a warehouse load/unload operation for a supplier, together with its article rows. Given an
 * operation id, Init starts three asynchronous loads: the header, the rows and the payment
 * schedule. It sets a counter to 3, and each completion handler stores its piece and calls
 * CheckInitCompleted. The last completion rebuilds the bound row collection on the dispatcher and
 * resets the pending deletions and the changed and busy flags. Searching an article code fills a
 * row directly, or opens the article list or a new-article form, whose result comes back through
 * LoadDataFromInput. Stored rows that the user removes are remembered by id and passed to the
 * update on save.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Utilities;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Operazione di magazzino (carico/scarico) di un fornitore con le sue righe di articoli
    /// </summary>
    public class UCMagazzinoOperazioneViewModel : UserControlAbstractViewModel
    {
        public const string MODULE_CODE = "mnuCaricScaric";
        /// <summary>
        /// Used in both directions: the caller passes it to open an existing operation, and
        /// SaveOperation returns the saved id under it.
        /// </summary>
        public const string REF_ID_OPERAZIONE = "id_operazioneMagazzino";

        #region Events
        /// <summary>
        /// Chiede alla view il focus sulla prima cella dell'ultima riga
        /// </summary>
        public event EventHandler FocusOnFirstCellEvent;

        /// <summary>
        /// Chiede alla view il focus sulla quantità dell'ultima riga
        /// </summary>
        public event EventHandler FocusOnCellEvent;
        #endregion

        #region Fields
        private MagazzinoModel _magazzinoModel;
        private AnagraficaModel _anagraficaModel;
        /// <summary>
        /// Starts as a fresh operation; Init treats an Id of zero or less as new and loads nothing.
        /// </summary>
        private OperazioneMagazzino operazione = new OperazioneMagazzino();
        /// <summary>
        /// Rows bound to the grid; they are copied into the operation only when saving.
        /// </summary>
        private ObservableCollection<DettaglioOperazioneMagazzino> dettagli = new ObservableCollection<DettaglioOperazioneMagazzino>();
        private DettaglioOperazioneMagazzino dettaglioSelezionato;
        private List<Anagrafica> fornitoriList;
        private List<Scadenziario> scadenze;
        private string codiceArticolo;
        /// <summary>
        /// Ids of stored rows deleted in this session, handed to UpdateOperazioneMagazzino; cleared
        /// whenever a load completes.
        /// </summary>
        private readonly List<int> idDettagliDaEliminare = new List<int>();
        #endregion

        public UCMagazzinoOperazioneViewModel()
        {
            // Models are created before the commands, because the command conditions and handlers
            // use them.
            InitModels();
            AddDettaglioCommand = new DelegateCommand(o => AddDettaglioOperation(), o => CanEdit);
            DeleteDettaglioCommand = new DelegateCommand(o => DeleteDettaglioOperation(), o => CanEdit && dettaglioSelezionato != null);
            OkCommand = new DelegateCommand(o => SaveOperation(), o => CanSave);
            DeleteCommand = new DelegateCommand(o => DeleteOperation(), o => CanDelete);
            // Search is enabled only while editing and with a non-blank code.
            SearchCommand = new DelegateCommand(o => SearchArticoloOperation(), o => CanEdit && !string.IsNullOrWhiteSpace(codiceArticolo));
        }

        public DelegateCommand AddDettaglioCommand { get; set; }
        public DelegateCommand DeleteDettaglioCommand { get; set; }

        #region Base Implementation
        public override void InitModels()
        {
            _magazzinoModel = new MagazzinoModel();
            // Each handler attached here is detached in DestroyModels; the registry model gets no
            // handlers.
            _magazzinoModel.OnGetOperazioneMagazzinoCompleted += _magazzinoModel_OnGetOperazioneMagazzinoCompleted;
            _magazzinoModel.OnGetDettagliOperazioneMagazzinoCompleted += _magazzinoModel_OnGetDettagliOperazioneMagazzinoCompleted;
            _magazzinoModel.OnGetOperazioneMagazzinoWithScadenziarioCompleted += _magazzinoModel_OnGetOperazioneMagazzinoWithScadenziarioCompleted;
            _magazzinoModel.OnGetArticoliFromCodCompleted += _magazzinoModel_OnGetArticoliFromCodCompleted;
            _anagraficaModel = new AnagraficaModel();
            AddBaseModel(_magazzinoModel);
            AddBaseModel(_anagraficaModel);
            base.InitModels();
        }

        public override void DestroyModels()
        {
            _magazzinoModel.OnGetOperazioneMagazzinoCompleted -= _magazzinoModel_OnGetOperazioneMagazzinoCompleted;
            _magazzinoModel.OnGetDettagliOperazioneMagazzinoCompleted -= _magazzinoModel_OnGetDettagliOperazioneMagazzinoCompleted;
            _magazzinoModel.OnGetOperazioneMagazzinoWithScadenziarioCompleted -= _magazzinoModel_OnGetOperazioneMagazzinoWithScadenziarioCompleted;
            _magazzinoModel.OnGetArticoliFromCodCompleted -= _magazzinoModel_OnGetArticoliFromCodCompleted;
            base.DestroyModels();
        }

        protected override void LoadDataFromInput()
        {
            // ritorno dall'elenco articoli o dall'articolo nuovo aperti per la riga
            object scelto;
            // When the view returns from the article list or the new-article form, the chosen
            // article is put into a row and the method returns early. This skips Init, which would
            // reload the operation and replace the rows being edited.
            if (InputArguments.TryGetValue(UCMagazzinoListaArticoliViewModel.REF_ARTICOLO_SELECTED_IN_LIST, out scelto)
                || InputArguments.TryGetValue(UCMagazzinoArticoloViewModel.REF_ARTICOLO_SELECTED, out scelto))
            {
                // A value that is not an Articolo is ignored.
                if (scelto is Articolo) SetArticolo((Articolo)scelto);
                return;
            }
            // The value is unboxed directly to int, so a value of any other type throws.
            if (InputArguments.ContainsKey(REF_ID_OPERAZIONE)) operazione.Id = (int)InputArguments[REF_ID_OPERAZIONE];
            Init();
        }

        public override void Init()
        {
            bdFornitoriList = _anagraficaModel.GetListAnagAttive(AnagraficaModel.ANAGRAFICHE_FORNITORI);
            // A new operation has nothing to load: only the supplier list is filled and the
            // changed flag is reset.
            if (operazione.Id <= 0)
            {
                IsChanged = false;
                return;
            }
            IsBusy = true;
            // The counter must equal the number of loads started below, and it is set before they
            // start, so no completion can arrive first. Example: 3 loads, and the third completion
            // brings it to 0.
            semaforo = 3;
            timestampTimer = DateTime.Now;
            _magazzinoModel.GetOperazioneMagazzinoAsync(operazione.Id);
            _magazzinoModel.GetDettagliOperazioneMagazzinoAsync(operazione.Id);
            _magazzinoModel.GetOperazioneMagazzinoWithScadenziarioAsync(operazione.Id);
        }

        private void _magazzinoModel_OnGetOperazioneMagazzinoCompleted(object sender, OperazioneMagazzinoEventArgs pe)
        {
            // A null result keeps the current operation, whose Id is already set.
            if (pe.Data != null) operazione = pe.Data;
            CheckInitCompleted();
        }

        private void _magazzinoModel_OnGetDettagliOperazioneMagazzinoCompleted(object sender, DettaglioOperazioneMagazzinoEventArgs pe)
        {
            // The rows are kept on the operation and reach bdDettagli only once every load has
            // finished.
            if (pe.Elenco != null) operazione.Dettagli = pe.Elenco;
            CheckInitCompleted();
        }

        private void _magazzinoModel_OnGetOperazioneMagazzinoWithScadenziarioCompleted(object sender, OperazioneMagazzinoWithScadenziarioEventArgs pe)
        {
            // With no data the schedule becomes null.
            scadenze = pe.Data != null ? pe.Data.Scadenze : null;
            CheckInitCompleted();
        }

        protected override void CheckInitCompleted()
        {
            // Interlocked.Decrement returns the new value atomically, so only the completion that
            // brings the counter to exactly 0 goes on, even if the completions run on different
            // threads.
            if (System.Threading.Interlocked.Decrement(ref semaforo) != 0) return;
            // The bound collection and flags are updated on the UI thread.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // Assigning through bdDettagli unhooks the old rows and hooks the loaded ones;
                // with no rows loaded, the grid gets an empty collection.
                bdDettagli = new ObservableCollection<DettaglioOperazioneMagazzino>(operazione.Dettagli ?? new List<DettaglioOperazioneMagazzino>());
                idDettagliDaEliminare.Clear();
                RefreshBinding("bd");
                // Reset after the rebuild, so the freshly loaded data does not count as a user
                // change.
                IsChanged = false;
                IsBusy = false;
            }), DispatcherPriority.Send);
        }

        public override string GetLabel()
        {
            return LocRM.GetString(MODULE_CODE);
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabel();
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        protected override void RefreshViewModelCommandsConditioned()
        {
            // Both row commands depend on editing rights and on the selected row.
            RaiseCanExecuteForCommand(AddDettaglioCommand);
            RaiseCanExecuteForCommand(DeleteDettaglioCommand);
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
        }
        #endregion

        #region Properties
        public List<Anagrafica> bdFornitoriList
        {
            get { return fornitoriList; }
            set
            {
                fornitoriList = value;
                OnPropertyChanged("bdFornitoriList");
            }
        }

        public Anagrafica bdFornitoreSel
        {
            // Returns the list entry with the same Id as the operation's supplier, so the selector
            // matches it; otherwise it returns the stored supplier.
            get { return fornitoriList != null && operazione.Fornitore != null ? fornitoriList.FirstOrDefault(f => f.Id == operazione.Fornitore.Id) ?? operazione.Fornitore : operazione.Fornitore; }
            set
            {
                operazione.Fornitore = value;
                Modificato("bdFornitoreSel");
            }
        }

        /// <summary>
        /// Scadenze di pagamento del documento di riferimento
        /// </summary>
        public List<Scadenziario> bdScadenze
        {
            get { return scadenze; }
        }

        public string bdNumeroDocRiferimento
        {
            get { return operazione.NumeroDocRiferimento; }
            set
            {
                operazione.NumeroDocRiferimento = value;
                Modificato("bdNumeroDocRiferimento");
            }
        }

        public DateTime bdDataDocRiferimento
        {
            get { return operazione.DataDocRiferimento; }
            set
            {
                operazione.DataDocRiferimento = value;
                Modificato("bdDataDocRiferimento");
            }
        }

        /// <summary>
        /// Codice dell'articolo da cercare per la riga
        /// </summary>
        public string bdCodiceArticolo
        {
            get { return codiceArticolo; }
            set
            {
                codiceArticolo = value;
                OnPropertyChanged("bdCodiceArticolo");
                RefreshDelegateCommand();
            }
        }

        public ObservableCollection<DettaglioOperazioneMagazzino> bdDettagli
        {
            get { return dettagli; }
            set
            {
                // Old rows are unhooked before the swap and the new ones hooked after it, so only
                // the current rows report edits.
                foreach (var d in dettagli) d.PropertyChanged -= dettaglio_PropertyChanged;
                dettagli = value;
                foreach (var d in dettagli) d.PropertyChanged += dettaglio_PropertyChanged;
                OnPropertyChanged("bdDettagli");
            }
        }

        public DettaglioOperazioneMagazzino bdDettaglioSelezionato
        {
            get { return dettaglioSelezionato; }
            set
            {
                dettaglioSelezionato = value;
                OnPropertyChanged("bdDettaglioSelezionato");
                RefreshDelegateCommand();
            }
        }

        private void Modificato(string propertyName)
        {
            OnPropertyChanged(propertyName);
            // Changes made while busy, such as during loading, do not mark the operation as
            // changed.
            if (!IsBusy) IsChanged = true;
        }

        /// <summary>
        /// Scelto l'articolo della riga il focus passa alla quantità
        /// </summary>
        private void dettaglio_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IsChanged = true;
            // Any row edit marks the operation as changed. When a row's article changes, the view
            // is asked to move focus to that row's quantity, with the row as sender.
            if (e.PropertyName == "Articolo" && FocusOnCellEvent != null) FocusOnCellEvent(sender, EventArgs.Empty);
        }

        public override bool CanSave
        {
            // Saving needs unsaved changes, a supplier and at least one row.
            get { return base.CanSave && IsChanged && operazione.Fornitore != null && dettagli.Count > 0; }
        }

        public override bool CanDelete
        {
            // Only an operation that has already been stored can be deleted.
            get { return base.CanDelete && operazione.Id > 0; }
        }
        #endregion

        #region Command
        private void AddDettaglioOperation()
        {
            var d = new DettaglioOperazioneMagazzino();
            // Hooked like the loaded rows, so edits to the new row mark the operation as changed.
            d.PropertyChanged += dettaglio_PropertyChanged;
            dettagli.Add(d);
            // Selecting the new row lets SetArticolo write into it right after.
            bdDettaglioSelezionato = d;
            IsChanged = true;
            if (FocusOnFirstCellEvent != null) FocusOnFirstCellEvent(d, EventArgs.Empty);
        }

        private void SearchArticoloOperation()
        {
            IsBusy = true;
            // Stays busy until the completion handler clears the flag on the dispatcher.
            _magazzinoModel.GetArticoloFromCodiceAsync(codiceArticolo, false, false);
        }

        /// <summary>
        /// Un articolo va nella riga; più articoli: si sceglie dall'elenco; nessuno: si crea l'articolo con il codice
        /// </summary>
        private void _magazzinoModel_OnGetArticoliFromCodCompleted(object sender, ArticoliEventArgs ae)
        {
            // The completion is marshalled to the UI thread before it touches bound state or opens
            // views.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                IsBusy = false;
                List<Articolo> trovati = ae.Elenco ?? new List<Articolo>();
                // Exactly one match fills a row; more than one opens the article list filtered by
                // the code; none opens a new-article form with the code prefilled. Example: a code
                // matching 3 articles opens the list, and the choice returns through
                // LoadDataFromInput.
                if (trovati.Count == 1)
                    SetArticolo(trovati[0]);
                else if (trovati.Count > 1)
                    InstanceIUserControlByClassNameWithParam(typeof(ObreTo.View.UCMagazzinoListaArticoli).FullName,
                        new Dictionary<string, object> { { UCMagazzinoListaArticoliViewModel.REF_LISTA_ARTICOLI, trovati }, { UCMagazzinoListaArticoliViewModel.REF_FILTRO, codiceArticolo } },
                        ViewModelState.Wait, ViewModelState.Filtered);
                else
                    InstanceIUserControlByClassNameWithParam(typeof(ObreTo.View.UCMagazzinoArticolo).FullName,
                        new Dictionary<string, object> { { UCMagazzinoArticoloViewModel.REF_CODICE, codiceArticolo } }, ViewModelState.Wait, ViewModelState.New);
            }), DispatcherPriority.Send);
        }

        /// <summary>
        /// L'articolo va nella riga selezionata se ancora senza articolo, altrimenti in una riga nuova
        /// </summary>
        private void SetArticolo(Articolo articolo)
        {
            // A new row is added, and selected, when nothing is selected or the selected row
            // already has an article, so an existing article is never overwritten.
            if (dettaglioSelezionato == null || dettaglioSelezionato.Articolo != null) AddDettaglioOperation();
            // Stores a new Articolo built from the found one, not the found instance itself.
            dettaglioSelezionato.Articolo = new Articolo(articolo);
            // Clearing the code through the property disables the search command again.
            bdCodiceArticolo = null;
        }

        private void DeleteDettaglioOperation()
        {
            // The row is unhooked before removal; a row with Id above 0 is already stored, so it
            // is queued for deletion on save, while an unsaved row is just dropped.
            dettaglioSelezionato.PropertyChanged -= dettaglio_PropertyChanged;
            if (dettaglioSelezionato.Id > 0) idDettagliDaEliminare.Add(dettaglioSelezionato.Id);
            dettagli.Remove(dettaglioSelezionato);
            bdDettaglioSelezionato = null;
            IsChanged = true;
        }

        private void SaveOperation()
        {
            // The edited rows are copied onto the operation before it is written.
            operazione.Dettagli = dettagli.ToList();
            // Existing operations are updated with the queued deletions; new ones are inserted.
            OperazioneMagazzino salvata = operazione.Id > 0
                ? _magazzinoModel.UpdateOperazioneMagazzino(operazione, idDettagliDaEliminare.ToArray())
                : _magazzinoModel.InsertOperazioneMagazzino(operazione);
            // A null result means nothing was saved: a message is shown and the view stays open
            // with its edits.
            if (salvata == null)
            {
                ShowMessage(LocRM.GetString("ERR_DB_NOCHANGE"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            // The returned operation replaces the local one, so the id passed back below is the
            // stored one.
            operazione = salvata;
            IsChanged = false;
            CloseUserControl(new Dictionary<string, object> { { REF_ID_OPERAZIONE, operazione.Id } });
        }

        private void DeleteOperation()
        {
            // Deletion runs only inside the dialog callback, after the user answers Yes.
            DialogService.Show(LocRM.GetString("Elimina"), LocRM.GetString("ERR_UC_CONFIRM_DELETE"), MessageBoxButton.YesNo, MessageBoxImage.Question, result =>
            {
                if (!result.Equals(MessageBoxResult.Yes)) return;
                int res = _magazzinoModel.DeleteOperazioneMagazzino(operazione.Id);
                // A negative result is an error code: it is mapped to a localized message, and
                // each "|" in it becomes a line break.
                if (res < 0)
                    ShowMessage(LocRM.GetString(Utils.GetErrorMessage(res)).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Hand);
                else
                {
                    IsChanged = false;
                    CloseUserControl();
                }
            });
        }
        #endregion
    }
}
