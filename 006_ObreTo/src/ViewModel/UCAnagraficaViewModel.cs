/*
 * Edits one registry record (customer and/or supplier) through bd-prefixed properties that read
 * and write a single Anagrafica object and its Cliente conditions. Init starts five asynchronous
 * lookup loads, plus the record itself when it has an Id. Each completion is marshalled onto the
 * dispatcher and decrements a shared counter, and when it reaches zero CheckInitCompleted
 * refreshes bindings, clears IsChanged and ends the busy state. Loading the record also starts
 * loads of its invoice addresses and active vehicles, which fill their lists without touching the
 * counter. Setters go through Modificato, so edits set IsChanged only when not busy, and CanSave
 * combines that flag with a non-blank ragione sociale and the duplicate flags set by
 * LoadSPGridListClienti.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.View;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Scheda di un'anagrafica (cliente e/o fornitore) con il controllo delle anagrafiche già presenti
    /// con la stessa ragione sociale, partita iva o codice fiscale, le condizioni del cliente e i suoi veicoli
    /// </summary>
    public class UCAnagraficaViewModel : UserControlAbstractViewModel
    {
        /// <summary>
        /// Serves both as the module code and as the resource key of the label returned by
        /// GetLabel.
        /// </summary>
        public const string MODULE_CODE = "mnuAnagrafiche";
        /// <summary>
        /// Input key carrying the int Id of the record to open; without it the Id stays 0 and the
        /// card opens as a new record.
        /// </summary>
        public const string REF_ID = "Id";
        /// <summary>
        /// Input key carrying a UCAnagraficheModalitaExclusive value; only tabFornitori changes the
        /// defaults of a new record.
        /// </summary>
        public const string REF_ANAGRAFICA_TYPE = "anagraficaType";

        #region Events
        /// <summary>
        /// Raised with null by Init when a record with Id 0 is opened, so the view can clear its
        /// town text.
        /// </summary>
        public event GenericEventHandler ResetComuneText;
        #endregion

        #region Fields
        private AnagraficaModel _anagraficaModel;
        private TipiAnagrModel _tipiAnagrModel;
        private ComuniModel _comuniModel;
        private PagamentiModel _pagamentiModel;
        private BancheModel _bancheModel;
        private ManodoperaModel _manodoperaModel;
        private VeicoloClienteModel _veicoloClienteModel;
        /// <summary>
        /// Default for a new record: active, customer, with an empty Cliente so the properties
        /// reading anagrafica.Cliente members do not hit a null.
        /// </summary>
        private Anagrafica anagrafica = new Anagrafica { IsAttivo = true, IsCliente = true, Cliente = new Cliente() };
        private List<TipologiaAnagraf> tipologie;
        private List<Comune> comuni;
        private List<ModalitaPagamento> pagamenti;
        private List<DatiBanca> banche;
        private List<Manodopera> manodopere;
        private List<VeicoloCliente> veicoli;
        private VeicoloCliente veicoloSel;
        /// <summary>
        /// Cache of active records for the duplicate check, loaded on first use by
        /// LoadSPGridListClienti and reset to null by each Init.
        /// </summary>
        private List<Anagrafica> anagraficheAttive;
        private List<Anagrafica> pbListaClientiGrid;
        /// <summary>
        /// Set by LoadSPGridListClienti; while either flag is true CanSave is false unless the
        /// current user has PIVADuplicatedEnabled.
        /// </summary>
        private bool existAnagWithPartitaIva;
        private bool existAnagWithCodFisc;
        private List<AnagraficaFattura> pbIndirizziFatture;
        private AnagraficaFattura pbIndirizzoFatturaSel;
        #endregion

        public UCAnagraficaViewModel()
        {
            InitModels();
            OkCommand = new DelegateCommand(o => SaveOperation(), o => CanSave);
            DeleteCommand = new DelegateCommand(o => DeleteOperation(), o => CanDelete);
            // A new invoice address needs a saved record, because its Id is passed to the child as
            // REF_ANA_ID and is 0 before the first save.
            NuovoIndirizzoFatturaCommand = new DelegateCommand(o => OpenIndirizzoFattura(0, ViewModelState.New), o => anagrafica.Id > 0);
            // The execute action dereferences pbIndirizzoFatturaSel, which the can-execute check
            // keeps non-null.
            ModificaIndirizzoFatturaCommand = new DelegateCommand(o => OpenIndirizzoFattura(pbIndirizzoFatturaSel.Id, ViewModelState.Selected), o => pbIndirizzoFatturaSel != null);
            OpenUCTabPagamentiCommand = new DelegateCommand(o => OpenUCTabPagamenti(), o => !IsBusy);
            OpenUCTabBancheCommand = new DelegateCommand(o => OpenUCTabBanche(), o => !IsBusy);
            // CanCessione tests veicoloSel for null first, so the DataDismissione check never runs
            // on an empty selection; dismissal is offered only for vehicles without a
            // DataDismissione, reacquisition only for those with one.
            DismettiVeicoloCommand = new DelegateCommand(o => CessioneVeicolo(true), o => CanCessione && veicoloSel.DataDismissione == null);
            RiacquisitoVeicoloCommand = new DelegateCommand(o => CessioneVeicolo(false), o => CanCessione && veicoloSel.DataDismissione != null);
            DeleteVeicoloClienteCommand = new DelegateCommand(o => DeleteVeicoloCliente(), o => CanCessione);
        }

        public DelegateCommand NuovoIndirizzoFatturaCommand { get; set; }
        public DelegateCommand ModificaIndirizzoFatturaCommand { get; set; }
        public DelegateCommand OpenUCTabPagamentiCommand { get; set; }
        public DelegateCommand OpenUCTabBancheCommand { get; set; }
        public DelegateCommand DismettiVeicoloCommand { get; set; }
        public DelegateCommand RiacquisitoVeicoloCommand { get; set; }
        public DelegateCommand DeleteVeicoloClienteCommand { get; set; }

        #region Base Implementation
        /// <summary>
        /// Each list model gets a completion handler that feeds the init counter;
        /// _veicoloClienteModel gets none because its calls here return their results directly.
        /// </summary>
        public override void InitModels()
        {
            _anagraficaModel = new AnagraficaModel();
            _anagraficaModel.OnGetAnagraficaCompleted += _anagraficaModel_OnGetAnagraficaCompleted;
            _anagraficaModel.OnGetElencoAnagraficheFattureCompleted += _anagraficaModel_OnGetElencoAnagraficheFattureCompleted;
            _anagraficaModel.OnGetVeicoliClienteAttiviFromAnagCompleted += _anagraficaModel_OnGetVeicoliClienteAttiviFromAnagCompleted;
            _tipiAnagrModel = new TipiAnagrModel();
            _tipiAnagrModel.OnGetElencoCompleted += _tipiAnagrModel_OnGetElencoCompleted;
            _comuniModel = new ComuniModel();
            _comuniModel.OnGetElencoCompleted += _comuniModel_OnGetElencoCompleted;
            _pagamentiModel = new PagamentiModel();
            _pagamentiModel.OnGetElencoCompleted += _pagamentiModel_OnGetElencoCompleted;
            _bancheModel = new BancheModel();
            _bancheModel.OnGetElencoCompleted += _bancheModel_OnGetElencoCompleted;
            _manodoperaModel = new ManodoperaModel();
            _manodoperaModel.OnGetElencoCompleted += _manodoperaModel_OnGetElencoCompleted;
            _veicoloClienteModel = new VeicoloClienteModel();
            AddBaseModel(_anagraficaModel);
            AddBaseModel(_tipiAnagrModel);
            AddBaseModel(_comuniModel);
            AddBaseModel(_pagamentiModel);
            AddBaseModel(_bancheModel);
            AddBaseModel(_manodoperaModel);
            AddBaseModel(_veicoloClienteModel);
            base.InitModels();
        }

        /// <summary>
        /// Detaches every handler attached in InitModels, so a destroyed card no longer receives
        /// completions.
        /// </summary>
        public override void DestroyModels()
        {
            _anagraficaModel.OnGetAnagraficaCompleted -= _anagraficaModel_OnGetAnagraficaCompleted;
            _anagraficaModel.OnGetElencoAnagraficheFattureCompleted -= _anagraficaModel_OnGetElencoAnagraficheFattureCompleted;
            _anagraficaModel.OnGetVeicoliClienteAttiviFromAnagCompleted -= _anagraficaModel_OnGetVeicoliClienteAttiviFromAnagCompleted;
            _tipiAnagrModel.OnGetElencoCompleted -= _tipiAnagrModel_OnGetElencoCompleted;
            _comuniModel.OnGetElencoCompleted -= _comuniModel_OnGetElencoCompleted;
            _pagamentiModel.OnGetElencoCompleted -= _pagamentiModel_OnGetElencoCompleted;
            _bancheModel.OnGetElencoCompleted -= _bancheModel_OnGetElencoCompleted;
            _manodoperaModel.OnGetElencoCompleted -= _manodoperaModel_OnGetElencoCompleted;
            base.DestroyModels();
        }

        /// <summary>
        /// Input arguments are checked in order and the first match wins: a return from the
        /// invoice-address card only reloads the addresses, a return from the payments or banks
        /// table replaces that list and selection, and only otherwise is the card set up from
        /// REF_ANAGRAFICA_TYPE and REF_ID.
        /// </summary>
        protected override void LoadDataFromInput()
        {
            if (InputArguments.ContainsKey(UCAnagraficaIndirizziFattureViewModel.REF_FATT_SELECTED))
            {
                _anagraficaModel.GetAnagraficheFatturaAsync(anagrafica.Id);
                return;
            }
            if (InputArguments.ContainsKey(UCTabPagamentiViewModel.REF_MODALITA_SELECTED))
            {
                // dalla tabella dei pagamenti: il suo elenco e la modalità scelta per il cliente
                bdPagamentiList = ((IEnumerable<ModalitaPagamento>)InputArguments[UCTabPagamentiViewModel.REF_MODALITA_LIST]).ToList();
                // The selection setter goes through Modificato, so a returned choice marks the
                // card changed unless it is busy.
                bdPagamentoSel = (ModalitaPagamento)InputArguments[UCTabPagamentiViewModel.REF_MODALITA_SELECTED];
                return;
            }
            if (InputArguments.ContainsKey(UCTabBancheViewModel.REF_BANCA_SELECTED))
            {
                // The list is replaced before the selection because the bdBancaSel getter looks
                // the bank up in banche by IdBanca.
                bdBancheList = ((IEnumerable<DatiBanca>)InputArguments[UCTabBancheViewModel.REF_BANCHE_LIST]).ToList();
                bdBancaSel = (DatiBanca)InputArguments[UCTabBancheViewModel.REF_BANCA_SELECTED];
                return;
            }
            if (InputArguments.ContainsKey(REF_ANAGRAFICA_TYPE) && (UCAnagraficheModalitaExclusive)InputArguments[REF_ANAGRAFICA_TYPE] == UCAnagraficheModalitaExclusive.tabFornitori)
            {
                // A supplier tab flips the defaults of the new record from customer to supplier.
                anagrafica.IsCliente = false;
                anagrafica.IsFornitore = true;
            }
            if (InputArguments.ContainsKey(REF_ID)) anagrafica.Id = (int)InputArguments[REF_ID];
            Init();
        }

        /// <summary>
        /// Carica le tabelle delle combo (tipologie, comuni, pagamenti, banche, manodopere) e l'anagrafica in scheda
        /// </summary>
        public override void Init()
        {
            // Clearing the cache makes the next duplicate check reread the active records.
            anagraficheAttive = null;
            IsBusy = true;
            // Number of pending completions: one per lookup list (tipologie, comuni, pagamenti,
            // banche, manodopere) plus one for the record when Id > 0. Example: Id 12 gives 6, and
            // loading ends only at the sixth completion. Adding or removing a load here without
            // changing this count leaves the card busy or ends loading early.
            semaforo = anagrafica.Id > 0 ? 6 : 5;
            _tipiAnagrModel.GetElencoAsync(string.Empty);
            _comuniModel.GetElencoAsync("", "", "");
            _pagamentiModel.GetElencoAsync(null);
            _bancheModel.GetElencoAsync("", "", "", "", "");
            _manodoperaModel.GetElencoAsync();
            if (anagrafica.Id > 0)
                _anagraficaModel.GetAnagraficaAsync(anagrafica.Id);
            else if (ResetComuneText != null)
                ResetComuneText(null);
        }

        protected override void CheckInitCompleted()
        {
            // Interlocked.Decrement makes the count atomic; every completion except the last
            // returns here.
            if (Interlocked.Decrement(ref semaforo) != 0) return;
            RefreshBinding("bd");
            SetLabelNavBar();
            // IsChanged is cleared because the assignments made while loading are not user edits.
            IsChanged = false;
            IsBusy = false;
        }

        private void _anagraficaModel_OnGetAnagraficaCompleted(object sender, AnagraficaEventArgs ae)
        {
            // Send is the highest dispatcher priority, so the update runs ahead of other queued UI
            // work.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // When the load returns no data the card keeps its in-memory record, which has
                // only its Id and defaults set.
                if (ae.Data != null) anagrafica = ae.Data;
                // Restores the Cliente invariant, because the payment, bank and labour properties
                // dereference anagrafica.Cliente.
                if (anagrafica.Cliente == null) anagrafica.Cliente = new Cliente();
                // These two loads are not counted in semaforo; their results arrive on their own
                // and may land after the card is already marked ready.
                _anagraficaModel.GetAnagraficheFatturaAsync(anagrafica.Id);
                _anagraficaModel.GetVeicoliClienteAttiviFromAnagAsync(new List<int> { anagrafica.Id });
                State = ViewModelState.Selected;
                CheckInitCompleted();
            }), DispatcherPriority.Send);
        }

        private void _anagraficaModel_OnGetElencoAnagraficheFattureCompleted(object sender, AnagraficheFattureEventArgs ae)
        {
            Dispatcher.BeginInvoke(new Action(() => PbIndirizziFatture = ae.Elenco), DispatcherPriority.Send);
        }

        private void _anagraficaModel_OnGetVeicoliClienteAttiviFromAnagCompleted(object sender, VeicoliClientiEventArgs ae)
        {
            // Only the list is replaced; veicoloSel keeps its previous object.
            Dispatcher.BeginInvoke(new Action(() => bdVeicoliList = ae.List), DispatcherPriority.Send);
        }

        private void _tipiAnagrModel_OnGetElencoCompleted(object sender, TipiAnagrEventArgs ae)
        {
            // Each lookup completion stores its list and counts down once.
            Dispatcher.BeginInvoke(new Action(() => { tipologie = ae.Elenco; CheckInitCompleted(); }), DispatcherPriority.Send);
        }

        private void _comuniModel_OnGetElencoCompleted(object sender, ComuneEventArgs ae)
        {
            Dispatcher.BeginInvoke(new Action(() => { comuni = ae.Elenco; CheckInitCompleted(); }), DispatcherPriority.Send);
        }

        private void _pagamentiModel_OnGetElencoCompleted(object sender, ModalitaPagamentoEventArgs ae)
        {
            Dispatcher.BeginInvoke(new Action(() => { pagamenti = ae.Elenco; CheckInitCompleted(); }), DispatcherPriority.Send);
        }

        private void _bancheModel_OnGetElencoCompleted(object sender, DatiBancaEventArgs ae)
        {
            Dispatcher.BeginInvoke(new Action(() => { banche = ae.Elenco; CheckInitCompleted(); }), DispatcherPriority.Send);
        }

        private void _manodoperaModel_OnGetElencoCompleted(object sender, ManodoperaEventArgs ae)
        {
            Dispatcher.BeginInvoke(new Action(() => { manodopere = ae.Elenco; CheckInitCompleted(); }), DispatcherPriority.Send);
        }

        public override string GetLabel()
        {
            return LocRM.GetString(MODULE_CODE);
        }

        public override void SetLabelNavBar()
        {
            // Example: RagioneSociale "Rossi Mario" gives the lblAnagrafica text followed by "
            // Rossi Mario"; a null or empty name leaves only the label.
            LabelNavBar = LocRM.GetString("lblAnagrafica") + (string.IsNullOrEmpty(anagrafica.RagioneSociale) ? string.Empty : " " + anagrafica.RagioneSociale);
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        /// <summary>
        /// These commands depend on selection, busy state and Id, so their can-execute state is
        /// re-queried here.
        /// </summary>
        protected override void RefreshViewModelCommandsConditioned()
        {
            RaiseCanExecuteForCommand(NuovoIndirizzoFatturaCommand);
            RaiseCanExecuteForCommand(ModificaIndirizzoFatturaCommand);
            RaiseCanExecuteForCommand(OpenUCTabPagamentiCommand);
            RaiseCanExecuteForCommand(OpenUCTabBancheCommand);
            RaiseCanExecuteForCommand(DismettiVeicoloCommand);
            RaiseCanExecuteForCommand(RiacquisitoVeicoloCommand);
            RaiseCanExecuteForCommand(DeleteVeicoloClienteCommand);
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
        }
        #endregion

        #region Properties
        public string bdRagSoc
        {
            get { return anagrafica.RagioneSociale; }
            set { anagrafica.RagioneSociale = value; Modificato("bdRagSoc"); }
        }

        public string bdCognome
        {
            get { return anagrafica.Cognome; }
            // Changing surname or name recomposes the ragione sociale when the chosen type uses
            // them.
            set { anagrafica.Cognome = value; Modificato("bdCognome"); ComponiRagioneSociale(); }
        }

        public string bdNome
        {
            get { return anagrafica.Nome; }
            set { anagrafica.Nome = value; Modificato("bdNome"); ComponiRagioneSociale(); }
        }

        /// <summary>
        /// Per le tipologie con nome e cognome la ragione sociale è "cognome nome"
        /// </summary>
        private void ComponiRagioneSociale()
        {
            TipologiaAnagraf tipologia = bdTipologiaSel;
            // Example: Cognome "Rossi" and Nome null give "Rossi " and then "Rossi" after Trim;
            // the assignment goes through bdRagSoc, so it notifies and flags the change. For types
            // without UseNomeCognome the ragione sociale is left untouched.
            if (tipologia != null && tipologia.UseNomeCognome)
                bdRagSoc = ((anagrafica.Cognome ?? string.Empty) + " " + (anagrafica.Nome ?? string.Empty)).Trim();
        }

        public List<TipologiaAnagraf> bdTipologiaList
        {
            get { return tipologie; }
        }

        public TipologiaAnagraf bdTipologiaSel
        {
            // The selection is derived from anagrafica.IdTipo rather than stored, so it is null
            // until tipologie is loaded and when no type has that id.
            get { return tipologie == null ? null : tipologie.FirstOrDefault(t => t.IdTipoAn == anagrafica.IdTipo); }
            // Clearing the selection writes 0 as IdTipo.
            set { anagrafica.IdTipo = value != null ? value.IdTipoAn : 0; Modificato("bdTipologiaSel"); ComponiRagioneSociale(); }
        }

        public List<Comune> bdComuniList
        {
            get { return comuni; }
        }

        /// <summary>
        /// Il comune dell'anagrafica (nome e CAP) tra quelli della tabella; sceglierlo ne imposta comune, CAP e provincia
        /// </summary>
        public Comune bdComuneSel
        {
            get
            {
                // Match rule: town name equal ignoring case, and CAP equal only when the record
                // has one. Example: Comune "milano" with an empty Cap selects the first Milano in
                // the list, whatever its CAP.
                return comuni == null || string.IsNullOrWhiteSpace(anagrafica.Comune) ? null
                    : comuni.FirstOrDefault(c => anagrafica.Comune.Equals(c.ComuneCitta, StringComparison.OrdinalIgnoreCase)
                        && (string.IsNullOrEmpty(anagrafica.Cap) || anagrafica.Cap == c.CodicePostale));
            }
            set
            {
                anagrafica.Comune = value != null ? value.ComuneCitta : null;
                anagrafica.Cap = value != null ? value.CodicePostale : null;
                // The province comes from ComuneEsteroSiglaProvincia for a foreign town, otherwise
                // from ComuneProv.Sigla, and is null when the town has no ComuneProv.
                anagrafica.Provincia = value == null ? null : value.ComuneEstero ? value.ComuneEsteroSiglaProvincia
                    : value.ComuneProv != null ? value.ComuneProv.Sigla : null;
                Modificato("bdComuneSel");
            }
        }

        public List<ModalitaPagamento> bdPagamentiList
        {
            get { return pagamenti; }
            // Notifies with OnPropertyChanged rather than Modificato, so replacing the list does
            // not itself set IsChanged here.
            set { pagamenti = value; OnPropertyChanged("bdPagamentiList"); }
        }

        public ModalitaPagamento bdPagamentoSel
        {
            // Returns the list's own instance with the same IdRec, so the combo finds its item
            // even when the Cliente holds a different object.
            get { return pagamenti == null || anagrafica.Cliente.ModalitaPagamento == null ? null : pagamenti.FirstOrDefault(p => p.IdRec == anagrafica.Cliente.ModalitaPagamento.IdRec); }
            set { anagrafica.Cliente.ModalitaPagamento = value; Modificato("bdPagamentoSel"); }
        }

        public List<DatiBanca> bdBancheList
        {
            get { return banche; }
            set { banche = value; OnPropertyChanged("bdBancheList"); }
        }

        public DatiBanca bdBancaSel
        {
            // Same lookup as the payment, by IdBanca.
            get { return banche == null || anagrafica.Cliente.Banca == null ? null : banche.FirstOrDefault(b => b.IdBanca == anagrafica.Cliente.Banca.IdBanca); }
            set { anagrafica.Cliente.Banca = value; Modificato("bdBancaSel"); }
        }

        public List<Manodopera> bdManodopereList
        {
            get { return manodopere; }
        }

        public Manodopera bdManodoperaSel
        {
            // Same lookup, by Code.
            get { return manodopere == null || anagrafica.Cliente.Manodopera == null ? null : manodopere.FirstOrDefault(m => m.Code == anagrafica.Cliente.Manodopera.Code); }
            // Stores the value's Clone() rather than the list item, and notifies
            // bdManodoperaValore and bdManodoperaEditabile, which both derive from this selection.
            set { anagrafica.Cliente.Manodopera = value == null ? null : (Manodopera)value.Clone(); Modificato("bdManodoperaSel"); OnPropertyChanged("bdManodoperaValore"); OnPropertyChanged("bdManodoperaEditabile"); }
        }

        /// <summary>
        /// Costo orario della manodopera della scheda: si inserisce solo per un tipo editabile (Personalizzata)
        /// </summary>
        public decimal bdManodoperaValore
        {
            // Reads 0 when no labour type is set; in that case the setter drops the value but
            // still flags the card changed.
            get { return anagrafica.Cliente.Manodopera == null ? 0 : anagrafica.Cliente.Manodopera.DefaultValue; }
            set { if (anagrafica.Cliente.Manodopera != null) anagrafica.Cliente.Manodopera.DefaultValue = value; Modificato("bdManodoperaValore"); }
        }

        public bool bdManodoperaEditabile
        {
            // Editable only when the selected type has IsEditable equal to 1.
            get { return bdManodoperaSel != null && bdManodoperaSel.IsEditable == 1; }
        }

        /// <summary>
        /// Veicoli del cliente (anche dismessi)
        /// </summary>
        public List<VeicoloCliente> bdVeicoliList
        {
            get { return veicoli; }
            set { veicoli = value; OnPropertyChanged("bdVeicoliList"); }
        }

        public VeicoloCliente bdVeicoloSel
        {
            get { return veicoloSel; }
            // The vehicle commands depend on this selection, so their can-execute state is
            // refreshed.
            set { veicoloSel = value; OnPropertyChanged("bdVeicoloSel"); RefreshDelegateCommand(); }
        }

        private bool CanCessione
        {
            // Needs update rights, no load in progress and a selected vehicle.
            get { return UserCanUpdate && !IsBusy && veicoloSel != null; }
        }

        public string bdPartitaIva
        {
            get { return anagrafica.PartitaIva; }
            set { anagrafica.PartitaIva = value; Modificato("bdPartitaIva"); }
        }

        public string bdCodiceFiscale
        {
            get { return anagrafica.CodiceFiscale; }
            set { anagrafica.CodiceFiscale = value; Modificato("bdCodiceFiscale"); }
        }

        public string bdIndirizzo
        {
            get { return anagrafica.Indirizzo; }
            set { anagrafica.Indirizzo = value; Modificato("bdIndirizzo"); }
        }

        public string bdEmail
        {
            get { return anagrafica.Email; }
            set { anagrafica.Email = value; Modificato("bdEmail"); }
        }

        public bool bdIsAttivo
        {
            get { return anagrafica.IsAttivo; }
            set { anagrafica.IsAttivo = value; Modificato("bdIsAttivo"); }
        }

        public bool bdIsCliente
        {
            get { return anagrafica.IsCliente; }
            set { anagrafica.IsCliente = value; Modificato("bdIsCliente"); }
        }

        public bool bdIsFornitore
        {
            get { return anagrafica.IsFornitore; }
            set { anagrafica.IsFornitore = value; Modificato("bdIsFornitore"); }
        }

        /// <summary>
        /// Outside loading every edit flags pending changes; while IsBusy the assignments made by
        /// Init and the completion handlers stay unflagged.
        /// </summary>
        private void Modificato(string propertyName)
        {
            OnPropertyChanged(propertyName);
            if (!IsBusy) IsChanged = true;
        }

        /// <summary>
        /// Anagrafiche già presenti simili a quella in scheda
        /// </summary>
        public List<Anagrafica> PbListaClientiGrid
        {
            get { return pbListaClientiGrid; }
            set
            {
                pbListaClientiGrid = value;
                OnPropertyChanged("PbListaClientiGrid");
            }
        }

        /// <summary>
        /// Indirizzi di fatturazione dell'anagrafica
        /// </summary>
        public List<AnagraficaFattura> PbIndirizziFatture
        {
            get { return pbIndirizziFatture; }
            set { pbIndirizziFatture = value; OnPropertyChanged("PbIndirizziFatture"); }
        }

        public AnagraficaFattura PbIndirizzoFatturaSel
        {
            get { return pbIndirizzoFatturaSel; }
            // Refreshes commands so ModificaIndirizzoFatturaCommand follows the selection.
            set { pbIndirizzoFatturaSel = value; OnPropertyChanged("PbIndirizzoFatturaSel"); RefreshDelegateCommand(); }
        }

        public bool ExistAnagWithPartitaIva
        {
            get { return existAnagWithPartitaIva; }
            set
            {
                existAnagWithPartitaIva = value;
                OnPropertyChanged("ExistAnagWithPartitaIva");
                // Refreshes commands because CanSave reads this flag.
                RefreshDelegateCommand();
            }
        }

        public bool ExistAnagWithCodFisc
        {
            get { return existAnagWithCodFisc; }
            set
            {
                existAnagWithCodFisc = value;
                OnPropertyChanged("ExistAnagWithCodFisc");
                RefreshDelegateCommand();
            }
        }

        public override bool CanSave
        {
            get
            {
                // Example: another active record with the same partita IVA sets
                // existAnagWithPartitaIva, and saving stays disabled unless the current user has
                // PIVADuplicatedEnabled.
                return base.CanSave && IsChanged && !string.IsNullOrWhiteSpace(anagrafica.RagioneSociale)
                    && (Session.Instance.CurrentUser.PIVADuplicatedEnabled || (!existAnagWithPartitaIva && !existAnagWithCodFisc));
            }
        }

        public override bool CanDelete
        {
            // A record not yet saved (Id 0) cannot be deleted.
            get { return base.CanDelete && anagrafica.Id > 0; }
        }
        #endregion

        #region Controllo anagrafiche presenti
        /// <summary>
        /// Cerca tra le anagrafiche attive quelle con la stessa ragione sociale (CONTROL_RAGSOC),
        /// partita iva (CONTROL_PIVA), codice fiscale (CONTROL_CODFIS) o l'una o l'altro (CONTROL_PIVA_CODFIS)
        /// </summary>
        public void LoadSPGridListClienti(string tipoControllo, string valore1, string valore2)
        {
            // A null result becomes an empty list, so the searches below find nothing instead of
            // failing.
            if (anagraficheAttive == null)
                anagraficheAttive = _anagraficaModel.GetListAnagAttive(AnagraficaModel.ANAGRAFICHE_ALL) ?? new List<Anagrafica>();
            // The record being edited is excluded by Id so it is never reported as its own
            // duplicate.
            var altre = anagraficheAttive.Where(a => a.Id != anagrafica.Id);

            switch (tipoControllo)
            {
                case "CONTROL_RAGSOC":
                    // Substring match ignoring case; this case returns before the flags are set,
                    // so a ragione sociale check leaves both ExistAnagWith flags as they were.
                    PbListaClientiGrid = altre.Where(a => a.RagioneSociale != null && a.RagioneSociale.IndexOf(valore1, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
                    return;
                case "CONTROL_PIVA":
                    // Clearing the other value makes its search empty, so a partita IVA check also
                    // resets ExistAnagWithCodFisc to false and a codice fiscale check resets
                    // ExistAnagWithPartitaIva; any other tipoControllo searches both values.
                    valore2 = string.Empty;
                    break;
                case "CONTROL_CODFIS":
                    valore1 = string.Empty;
                    break;
            }
            // Blank values are not searched. Example: valore1 "01234567890" and valore2 "" with
            // CONTROL_PIVA_CODFIS find only partita IVA matches, and ExistAnagWithCodFisc becomes
            // false.
            var conPartitaIva = string.IsNullOrWhiteSpace(valore1) ? new List<Anagrafica>() : altre.Where(a => valore1.Equals(a.PartitaIva, StringComparison.OrdinalIgnoreCase)).ToList();
            var conCodFisc = string.IsNullOrWhiteSpace(valore2) ? new List<Anagrafica>() : altre.Where(a => valore2.Equals(a.CodiceFiscale, StringComparison.OrdinalIgnoreCase)).ToList();
            ExistAnagWithPartitaIva = conPartitaIva.Count > 0;
            ExistAnagWithCodFisc = conCodFisc.Count > 0;
            // A record matching both values appears once, since both lists hold the same instances
            // taken from anagraficheAttive.
            PbListaClientiGrid = conPartitaIva.Union(conCodFisc).ToList();
        }

        public void ResetGridListClienti()
        {
            PbListaClientiGrid = null;
        }
        #endregion

        #region Command
        private void SaveOperation()
        {
            // An existing record is updated, and a negative result is an error code.
            if (anagrafica.Id > 0)
            {
                int res = _anagraficaModel.UpdateAnagrafica(anagrafica);
                if (res < 0)
                {
                    // Utils.GetErrorMessage turns the code into a resource key, and each '|' in
                    // the text becomes a line break.
                    ShowMessage(LocRM.GetString(Utils.GetErrorMessage(res)).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
            }
            else
            {
                Anagrafica nuova = _anagraficaModel.InsertAnagrafica(anagrafica);
                // The insert counts as done only when it returns a record with a positive Id; that
                // object then replaces the one in the card.
                if (nuova == null || nuova.Id <= 0)
                {
                    ShowMessage(LocRM.GetString("ERR_DB_NOCHANGE"), MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
                anagrafica = nuova;
                State = ViewModelState.Selected;
            }
            // The saved data has no pending edits left.
            IsChanged = false;
            SetLabelNavBar();
            // l'anagrafica salvata, come la restituisce la ricerca (UCVeicoli, UCDocumentoTrasporto la leggono così)
            CloseUserControl(new Dictionary<string, object> { { UCAnagraficheViewModel.REF_ID, anagrafica } });
        }

        private void OpenUCTabPagamenti()
        {
            // Opens the customer payments table; the chosen modality comes back through
            // LoadDataFromInput under REF_MODALITA_SELECTED.
            InstanceIUserControlByClassNameWithParam(typeof(UCTabPagamenti).FullName, new Dictionary<string, object> { { UCTabPagamentiViewModel.REF_IS_CLIENTE, true } },
                ViewModelState.Wait, ViewModelState.Filtered);
        }

        private void OpenUCTabBanche()
        {
            var parametri = new Dictionary<string, object> { { UCTabBancheViewModel.REF_IS_CLIENTE, true } };
            // The current bank's IdBanca is passed only when the customer has one.
            if (anagrafica.Cliente.Banca != null) parametri.Add(UCTabBancheViewModel.REF_ID_BANCA_SELECTED, anagrafica.Cliente.Banca.IdBanca);
            InstanceIUserControlByClassNameWithParam(typeof(UCTabBanche).FullName, parametri, ViewModelState.Wait, ViewModelState.Filtered);
        }

        /// <summary>
        /// Dismette (ceduto) o riacquisisce il veicolo selezionato, come UCVeicoli
        /// </summary>
        private void CessioneVeicolo(bool ceduto)
        {
            DialogService.Show(LocRM.GetString("Cessione"), LocRM.GetString(ceduto ? "ERR_UC_CONFIRM_CESSIONE" : "ERR_UC_CONFIRM_ABILITAZIONE"),
                MessageBoxButton.YesNo, MessageBoxImage.Question, result =>
                {
                    if (!result.Equals(MessageBoxResult.Yes)) return;
                    // The cessione date is the current local time; on success the vehicle list is
                    // reloaded, on failure it stays as it was.
                    if (!_veicoloClienteModel.UpdateVeicoloClienteCessione(veicoloSel.Id, DateTime.Now, ceduto))
                        ShowMessage(LocRM.GetString("ERR_CESSIONE"), MessageBoxButton.OK, MessageBoxImage.Hand);
                    else
                        _anagraficaModel.GetVeicoliClienteAttiviFromAnagAsync(new List<int> { anagrafica.Id });
                });
        }

        private void DeleteVeicoloCliente()
        {
            DialogService.Show(LocRM.GetString("Elimina"), LocRM.GetString("ERR_UC_CONFIRM_DELETE"), MessageBoxButton.YesNo, MessageBoxImage.Question, result =>
            {
                if (!result.Equals(MessageBoxResult.Yes)) return;
                // A negative result is an error code shown as in SaveOperation; otherwise the
                // vehicle list is reloaded.
                int res = _veicoloClienteModel.DeleteRecord(veicoloSel.Id);
                if (res < 0)
                    ShowMessage(LocRM.GetString(Utils.GetErrorMessage(res)).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Hand);
                else
                    _anagraficaModel.GetVeicoliClienteAttiviFromAnagAsync(new List<int> { anagrafica.Id });
            });
        }

        private void OpenIndirizzoFattura(int idFattura, ViewModelState stato)
        {
            // Id 0 with New opens an empty address; the child receives the description as "Codice
            // - RagioneSociale".
            InstanceIUserControlByClassNameWithParam(typeof(UCAnagraficaIndirizziFatture).FullName, new Dictionary<string, object>
            {
                { UCAnagraficaIndirizziFattureViewModel.REF_FATT_ID, idFattura },
                { UCAnagraficaIndirizziFattureViewModel.REF_ANA_ID, anagrafica.Id },
                { UCAnagraficaIndirizziFattureViewModel.REF_ANA_CLIENTE_DESCR, anagrafica.Codice + " - " + anagrafica.RagioneSociale }
            }, ViewModelState.Wait, stato);
        }

        private void DeleteOperation()
        {
            DialogService.Show(LocRM.GetString("Elimina"), LocRM.GetString("ERR_UC_CONFIRM_DELETE"), MessageBoxButton.YesNo, MessageBoxImage.Question, result =>
            {
                if (!result.Equals(MessageBoxResult.Yes)) return;
                int res = _anagraficaModel.DeleteAnagrafica(anagrafica.Id);
                if (res < 0)
                    ShowMessage(LocRM.GetString(Utils.GetErrorMessage(res)).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Hand);
                else
                {
                    // The deleted record leaves no pending edits, so IsChanged is cleared before
                    // the card closes.
                    IsChanged = false;
                    CloseUserControl();
                }
            });
        }
        #endregion
    }
}
