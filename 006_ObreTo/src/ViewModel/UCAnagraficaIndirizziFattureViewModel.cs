/*
 * Drives a form for creating or editing a billing-address record linked to a customer registry
 * entry. LoadDataFromInput reads the record and customer ids, then Init starts async loads of
 * municipalities, registry types and, when editing, the record itself. Each completion is
 * marshalled to the UI thread and decrements a shared counter, and the last one picks the type and
 * splits or joins the name fields. The bd-prefixed properties write through to
 * anagraficaFatturaSel. SaveRecord inserts or updates that object and closes the control,
 * returning it to the caller.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using Mivora.Common.CommonObject;
using System;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.Command;
using System.Text.RegularExpressions;
using ObreTo.View;

namespace ObreTo.ViewModel
{
    
    public class UCAnagraficaIndirizziFattureViewModel : UserControlAbstractViewModel
    {
        #region Codice ed Enumerazioni
        // codice modulo 
        public const string MODULE_CODE = "";
        /// <summary>
        /// Keys read from InputArguments when the control opens; REF_FATT_SELECTED is the key under
        /// which the saved record is returned on close.
        /// </summary>
        public const string REF_FATT_ID = "Id";
        public const string REF_ANA_ID = "AnaId";
        public const string REF_ANA_CLIENTE_DESCR = "AnaClienteDescr";
        public const string REF_FATT_SELECTED = "FattSel";
        #endregion

        #region Delegati
        /// <summary>
        /// Delegate types used to wrap the completion callbacks so Dispatcher.BeginInvoke can run
        /// them on the UI thread with the event args as their single argument.
        /// </summary>
        public delegate void HandlerAnagraficaFatturaComplete(AnagraficaFatturaEventArgs ae);
        public delegate void HandlerComuneComplete(ComuneEventArgs ae);
        public delegate void HandlerTipiAnagComplete(TipiAnagrEventArgs ae);
        #endregion

        #region Variabili

        // indirizzo fatturazione
        private int id;
        private int anaId;
        private Comune comuneSel;
        private List<Comune> comuneList;
        private List<TipologiaAnagraf> tipologiaList;
        private TipologiaAnagraf tipologiaSel;
        private int tipologiaId;
        /// <summary>
        /// Bound to the municipality picker: SelectionComuneChangedCommand applies a chosen Comune
        /// and LostFocusComuneCommand checks the free text left in the box; both are disabled while
        /// IsBusy.
        /// </summary>
        public DelegateCommand SelectionComuneChangedCommand { get; set; }
        public DelegateCommand LostFocusComuneCommand { get; set; }
        public ActiveCommand OpenUCTab_TipiAnagrCommand { get; set; }
        /// <summary>
        /// Raised to ask the view to clear the municipality text; EmptyComune and CheckComuneValue
        /// only act on it when a handler is attached.
        /// </summary>
        public event GenericEventHandler ResetComuneText;

        private TipiAnagrModel _tipologiaModel;
        private ComuniModel _comuniModel;
        private AnagraficaModel _anagraficaModel;
        #endregion
        /// <summary>
        /// Swaps the first-name and surname values; it is enabled only when a record exists and at
        /// least one of the two is non-empty.
        /// </summary>
        public DelegateCommand ExchangeCommand { get; set; }
        #region Proprieta'
        // indirizzo fatturazione
        private AnagraficaFattura anagraficaFatturaSel;
        public AnagraficaFattura AnagraficaFatturaSel
        {
            // Creates an empty record on first read, so bindings on this property see an object
            // even before any data has loaded.
            get
            {
                if (anagraficaFatturaSel == null)
                    anagraficaFatturaSel = new AnagraficaFattura();
                return anagraficaFatturaSel;
            }
            set { anagraficaFatturaSel = value; }
        }
        #endregion

     #region BindableProperties
        private string cliente = "";
        private string ragSoc = "";
        private string indirizzo = "";
        private string cap = "";
        private string nazione = "";
        private string comune = "";
        private string provincia = "";
        private string partitaIva = "";
        private string codiceFiscale = "";

     
     
     #endregion

        public UCAnagraficaIndirizziFattureViewModel()
        {
            InitModels();            
            #region questo lo suggerisce ReSharper
            // Save is wired to SaveRecord and gated by CanSave, which folds in validation and the
            // required-name check.
            this.OkCommand = new DelegateCommand(o => SaveRecord(), o => this.CanSave);
            this.SelectionComuneChangedCommand = new DelegateCommand(this.SelectionComuneChangedOperation, o => !IsBusy);
            this.LostFocusComuneCommand = new DelegateCommand(this.CheckComuneValue, o => !IsBusy);
            this.OpenUCTab_TipiAnagrCommand = new ActiveCommand(o => this.OpenUCTab_TipiAnagr()); 
            #endregion
            this.ExchangeCommand = new DelegateCommand(o =>
            {
                // Goes through the bdNome/bdCognome setters, so the swapped values are written
                // into the record and change notifications fire for both fields.
                var swapNome = bdNome;
                var swapCognome = bdCognome;
                bdNome = swapCognome;
                bdCognome = swapNome;
            }, o => anagraficaFatturaSel != null && (!string.IsNullOrEmpty(anagraficaFatturaSel.Nome)
                                                    || !string.IsNullOrEmpty(anagraficaFatturaSel.Cognome)));
        }

        #region Override

        public override void InitModels()
        {
            // Each model raises a completion event that is handled below; the models are also
            // registered with the base class before its own initialisation runs.
            _anagraficaModel = new AnagraficaModel();
            _anagraficaModel.OnGetAnagraficaFatturaCompleted += _anagraficaModel_OnGetAnagraficaFatturaCompleted;

            _comuniModel = new ComuniModel();
            _comuniModel.OnGetElencoCompleted += _comuneModel_OnGetElencoCompleted;

            _tipologiaModel = new TipiAnagrModel();
            _tipologiaModel.OnGetElencoCompleted += _tipologiaModel_OnGetElencoCompleted;

            AddBaseModel(_anagraficaModel);
            AddBaseModel(_comuniModel);
            AddBaseModel(_tipologiaModel);

            base.InitModels();
        }
        
        public override void DestroyModels()
        {
            _anagraficaModel.OnGetAnagraficaFatturaCompleted -= _anagraficaModel_OnGetAnagraficaFatturaCompleted;
            _comuniModel.OnGetElencoCompleted -= _comuneModel_OnGetElencoCompleted;
            base.DestroyModels();
        }
        /// <summary>
        /// Metodo che effettua tutte le chiamate ai servizi di init
        /// </summary>
        public override void Init()
        {

            // Starts the municipality list with empty filters and the registry-type list; the
            // record itself is only fetched when editing an existing entry.
            IsBusy = true;
            _comuniModel.GetElencoAsync("", "", "");
            _tipologiaModel.GetElencoAsync(string.Empty);
            
            // The counter must equal the number of completions expected: 2 for a new record
            // (municipalities and types), 3 when Selected because the record load also reports
            // back. CheckInitCompleted runs the final setup when it reaches zero.
            semaforo = 2 + (State == ViewModelState.Selected ? 1 : 0);

            if (State == ViewModelState.Selected)
            {
                _anagraficaModel.GetAnagraficaFatturaAsync(bdId);

            }
            // IsNew depends on State, which may have been set just before Init, so the view is
            // told to re-read it.
            OnPropertyChanged("IsNew");
        }
        
        /// <summary>
        /// Metodo che definisce lo stato dei comandi in base alle condizioni aggiuntive per stabilire se 
        /// e' possibile attivarli (esempio stato del viewmodel: new/selected/close etc)
        /// </summary>
        protected override void RefreshViewModelCommandsConditioned()
        {
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
            // These commands depend on IsBusy and on the name fields, so their enabled state is
            // re-evaluated whenever unconditioned commands refresh.
            this.RaiseCanExecuteForCommand(this.LostFocusComuneCommand);
            this.RaiseCanExecuteForCommand(this.SelectionComuneChangedCommand);
            this.RaiseCanExecuteForCommand(this.ExchangeCommand);
        }

        public override string GetLabel()
        {
            return LocRM.GetString("lblAnagrafica");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("lblAnagrafica");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }
        #endregion

        #region Events Handler
        private void _anagraficaModel_OnGetAnagraficaFatturaCompleted(object sender, AnagraficaFatturaEventArgs ae)
        {
            // Completion events are forwarded to the Dispatcher at Send priority, so property
            // updates and the shared counter are handled on the UI thread.
            Dispatcher.BeginInvoke(new HandlerAnagraficaFatturaComplete(OnGetAnagraficaFatturaComplete),
                                   DispatcherPriority.Send, ae);
        }

        private void _comuneModel_OnGetElencoCompleted(object sender, ComuneEventArgs ae)
        {
            Dispatcher.BeginInvoke(new HandlerComuneComplete(OnGetElencoComuneCompleted),
                                   DispatcherPriority.Send, ae);
        }

        private void _tipologiaModel_OnGetElencoCompleted(object sender, TipiAnagrEventArgs ae)
        {
            Dispatcher.BeginInvoke(new HandlerTipiAnagComplete(OnGetElencoTipiAnagCompleted),
                                   DispatcherPriority.Send, ae);
        }
        #endregion

        #region Metodi

        private void OnGetAnagraficaFatturaComplete(AnagraficaFatturaEventArgs ae)
        {
            try
            {
                // The loaded object replaces the current record; the bd setters below then write
                // the same values back into it and raise notifications for the view.
                anagraficaFatturaSel = ae.Data;
                // The customer label from the input arguments takes precedence; only when none was
                // passed is it built from code and company name, e.g. "C01 - Example Srl".
                if (string.IsNullOrEmpty(bdCliente))
                    bdCliente = anagraficaFatturaSel.CodiceAna + " - " + anagraficaFatturaSel.RagioneSocialeAna;
                
                bdId = anagraficaFatturaSel.Id;
                bdAnaId = anagraficaFatturaSel.AnaId;
                bdCodiceFiscale = anagraficaFatturaSel.CodiceFiscale;
                bdIndirizzo = anagraficaFatturaSel.Indirizzo.Indirizzo;
                bdPartitaIva = anagraficaFatturaSel.PartitaIva;
                // Setting the municipality also fills province, postal code and nation from it.
                bdComuneSel = anagraficaFatturaSel.Indirizzo.Comune;
                bdEmailPec = anagraficaFatturaSel.EmailPec;
                bdCodDestinatario = anagraficaFatturaSel.CodDestinatario;
                bdCodiceCUF = anagraficaFatturaSel.CodiceCUF;

                // Counts this load as one of the expected completions; on an exception it is only
                // logged and no count is taken.
                CheckInitCompleted();
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        private void OnGetElencoComuneCompleted(ComuneEventArgs pe)
        {
            try
            {
                bdComuniList = pe.Elenco;
                CheckInitCompleted();
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
            IsBusy = false;
        }
        private void OnGetElencoTipiAnagCompleted(TipiAnagrEventArgs pe)
        {
            try
            {
                bdTipologiaList = pe.Elenco;
                CheckInitCompleted();
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
            IsBusy = false;
        }

        /// <summary>
        /// Interlocked.Decrement returns the new value, so exactly the call that takes the counter
        /// from 1 to 0 performs the final setup. Example: when editing, the counter starts at 3 and
        /// the municipality, type and record callbacks each take one; the last to arrive selects
        /// the type, which needs both the record and the type list, then splits or joins the name
        /// fields and attaches change tracking.
        /// </summary>
        protected override void CheckInitCompleted()
        {
            if (System.Threading.Interlocked.Decrement(ref semaforo) == 0)
            {
                SelectTipologia();
                SelectNomeCognomeOrRagSociale();
                INotifySelectedObject = this;
                IsBusy = false;
                AttachNotifySelectedObject();
            }
        }

        #endregion

        #region Proprieta di bind

        public override bool CanSave
        {
            get
            {
                
                // Combines base rules, validation errors and the name/company requirement;
                // anagraficaFatturaSel is checked on the field rather than through the lazily
                // creating property.
                var res = base.CanSave && anagraficaFatturaSel != null && IsValid && VerifyCampiObbligatori;
                if (State.Equals(ViewModelState.Selected))
                {
                    // An edited record must carry a positive id for Save to be enabled.
                    res &= (bdId > 0);
                }
                return res;
            }
        }

        public string bdCliente
        {
            get { return cliente; }
            set
            {
                cliente = value;
                OnPropertyChanged("bdCliente");
                // Refreshes command states so Save reflects the change.
                RefreshDelegateCommand();
            }
        }
        // indirizzo fatturazione
        public int bdId
        {
            get { return id; }
            set
            {
                id = value;
                anagraficaFatturaSel.Id = id;
                OnPropertyChanged("bdId");
                anagraficaFatturaSel.Id = value;
            }
        }
        public int bdAnaId
        {
            get { return anaId; }
            set
            {
                anaId = value;
                anagraficaFatturaSel.AnaId = anaId;
                OnPropertyChanged("bdAnaId");
                anagraficaFatturaSel.AnaId = value;
                RefreshDelegateCommand();
            }
        }
        public string bdRagSoc
        {
            get { return ragSoc; }
            set
            {
                // The record is written only when the value differs, while notification and
                // command refresh happen on every assignment.
                var changed = ragSoc != value;
                if (changed)
                {
                    ragSoc = anagraficaFatturaSel.RagioneSociale = value;
                }
                OnPropertyChanged("bdRagSoc");
                RefreshDelegateCommand();
            }
        }
        public string bdIndirizzo
        {
            get { return indirizzo; }
            set
            {
                indirizzo = value;
                OnPropertyChanged("bdIndirizzo");
                // The nested address object is created on demand so the street can be stored even
                // when the loaded record had none.
                if (anagraficaFatturaSel.Indirizzo == null)
                {
                    anagraficaFatturaSel.Indirizzo = new IndirizzoGeografico();
                }
                anagraficaFatturaSel.Indirizzo.Indirizzo = value;        
                RefreshDelegateCommand();
            }
        }
        public string bdCap
        {
            get { return cap; }
            set
            {
                cap = value;
                OnPropertyChanged("bdCap");
                RefreshDelegateCommand();
            }
        }
        public string bdNazione
        {
            get { return nazione; }
            set
            {
                nazione = value;
                OnPropertyChanged("bdNazione");
                RefreshDelegateCommand();
            }
        }
        public string bdComune
        {
            get { return comune; }
            set
            {
                comune = value;
                OnPropertyChanged("bdComune");
                RefreshDelegateCommand();
            }
        }
        public Comune bdComuneSel
        {
            get { return comuneSel; }
            set
            {
                // The displayed name is updated first; with a null selection, province, postal
                // code and nation are cleared.
                bdComune = value != null ? value.ComuneCitta : "";
                
                if (value == null)
                {
                    bdProvincia = string.Empty;
                    bdCap = string.Empty;
                    bdNazione = string.Empty;
                }
                else
                {
                    // For Italian municipalities (ComuneEstero false) the province abbreviation
                    // comes from ComuneProv, the postal code from ComuneCAP and the nation is
                    // fixed to "I". Otherwise the foreign province, postal code and nation fields
                    // are used, with blank values turned into empty strings.
                    bdProvincia = value.ComuneEstero == false ? (value.ComuneProv != null ? value.ComuneProv.Sigla : string.Empty) //false: Italia    
                                  : (string.IsNullOrWhiteSpace(value.ComuneEsteroSiglaProvincia) ? string.Empty : value.ComuneEsteroSiglaProvincia);
                    bdCap = value.ComuneEstero == false ? (string.IsNullOrWhiteSpace(value.ComuneCAP) ? string.Empty : value.ComuneCAP) //false: Italia    
                              : (string.IsNullOrWhiteSpace(value.ComuneEsteroCodPostale) ? string.Empty : value.ComuneEsteroCodPostale);
                    bdNazione = value.ComuneEstero == false ? "I" 
                              : (string.IsNullOrWhiteSpace(value.ComuneEsteroNazione) ? string.Empty : value.ComuneEsteroNazione);
                }
                
                comuneSel = value;
                // The address is created if missing before the selected municipality, possibly
                // null, is stored in it.
                if(anagraficaFatturaSel.Indirizzo == null)
                {
                    anagraficaFatturaSel.Indirizzo = new IndirizzoGeografico();    
                }
                if(anagraficaFatturaSel.Indirizzo.Comune == null)
                {
                    anagraficaFatturaSel.Indirizzo.Comune = new Comune();
                }
                anagraficaFatturaSel.Indirizzo.Comune = value;
                
            }
        }
        public string bdProvincia
        {
            get { return provincia; }
            set
            {
                provincia = value;
                OnPropertyChanged("bdProvincia");
                RefreshDelegateCommand();
            }
        }

        public string bdPartitaIva
        {
            get { return partitaIva; }
            set
            {
                partitaIva = value;
                OnPropertyChanged("bdPartitaIva");
                // AlertPiva and AlertToolTip are computed from this value, so they are notified
                // together with it.
                OnPropertyChanged("AlertPiva");
                OnPropertyChanged("AlertToolTip");
                anagraficaFatturaSel.PartitaIva = value;
                RefreshDelegateCommand();
            }
        }


        public bool AlertPiva
        {

            get
            {
                // Returns true when a non-blank VAT number, with spaces removed, is not 11 to 16
                // digits. Example: "123 456 789 01" becomes 11 digits and gives false, while
                // "IT12345678901" contains letters and gives true.
                if ( string.IsNullOrWhiteSpace(partitaIva) ) return false;

                return !Regex.IsMatch(partitaIva.Replace(" ", ""), @"^\d{11,16}?$");
            }
        }

        /// <summary>
        /// Non valido -> true ; valido -> false
        /// </summary>
        public bool AlertCodOff
        {
            get
            {

                // A blank value raises no alert. Spaces are removed first, then the value must be
                // either 11 digits or the 16-character letter/digit layout of a personal fiscal
                // code.
                if (string.IsNullOrWhiteSpace(codiceFiscale)) return false;
                
                return !Regex.IsMatch(codiceFiscale.Replace(" ",""), @"^(\d{11}|[a-zA-Z]{6}\d{2}[a-zA-Z]\d{2}[a-zA-Z]\d{3}[a-zA-Z])?$");
                // \d{11} alfanumerico per codice fiscale di persone giuridiche e di istituzioni estere stabilite in Italia
                // [a-zA-Z]{6}\d{2}[a-zA-Z]\d{2}[a-zA-Z]\d{3}[a-zA-Z] codici persone fisiche
            }
        }
        public string AlertToolTip
        {
            get
            {
                // Blank input or fewer than three characters after removing spaces and
                // upper-casing give the non-EU message.
                if (string.IsNullOrWhiteSpace(partitaIva)) return LocRM.GetString("AlertNotEU");

                var numeroPiva = partitaIva.Replace(" ", "").ToUpper();
                if (numeroPiva.Length < 3) return LocRM.GetString("AlertNotEU");

                // The first two characters are the country key, matched against the keys of the EU
                // rule table. Example: "IT12345678901" looks up "IT" and tests "12345678901"
                // against that country's pattern; on a match the message is formatted with the
                // entry's Value.
                var nationKey = numeroPiva.Substring(0, 2);
                var regola = regolePerValidazionePivaComunitarie.Keys.FirstOrDefault(a => a.Key.Equals(nationKey));
                if (regola == null) return LocRM.GetString("AlertNotEU");

                var regolaPerNazione = regolePerValidazionePivaComunitarie[regola];

                var pivaNumerica = numeroPiva.Substring(2);
                var valid = Regex.IsMatch(pivaNumerica, regolaPerNazione);

                if (valid)
                    return String.Format(LocRM.GetString("AlertEU"), regola.Value);
                else
                    return LocRM.GetString("AlertNotEU");

            }
        }
        /// <summary>
        /// Table of EU VAT rules keyed by a Pair whose Key is a two-letter prefix and whose Value
        /// is inserted into the tooltip text.
        /// </summary>
        private Dictionary<Pair, string> regolePerValidazionePivaComunitarie = Util.RulesPivaComunitarie;
        public string AlertNotItaly
        {
            get { return LocRM.GetString("AlertNotItaly"); }
        }
        public string bdCodiceFiscale
        {
            get { return codiceFiscale; }
            set
            {


                codiceFiscale = value;
                OnPropertyChanged("bdCodiceFiscale");
                // The fiscal-code alert depends on this value and is notified along with it.
                OnPropertyChanged("AlertCodOff");
                OnPropertyChanged("AlertNotItaly");
                anagraficaFatturaSel.CodiceFiscale = value;

                RefreshDelegateCommand();
            }
        }
        public string bdNome
        {
            // Name and surname have no backing field; they read and write the record directly and
            // return an empty string when there is no record.
            get { return anagraficaFatturaSel != null ? anagraficaFatturaSel.Nome : string.Empty; }
            set
            {
                var changed = anagraficaFatturaSel != null && anagraficaFatturaSel.Nome != value;
                if (changed) anagraficaFatturaSel.Nome = value;
                OnPropertyChanged("bdNome");
                // The required-field check depends on name and surname, so the view is told to
                // re-read it.
                OnPropertyChanged("VerifyCampiObbligatori");
            }
        }
        public string bdCognome
        {
            get { return anagraficaFatturaSel != null ? anagraficaFatturaSel.Cognome : string.Empty; }
            set
            {
                var changed = anagraficaFatturaSel != null && anagraficaFatturaSel.Cognome != value;
                if (changed) anagraficaFatturaSel.Cognome = value;
                OnPropertyChanged("bdCognome");
                OnPropertyChanged("VerifyCampiObbligatori");
            }
        }
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^([a-zA-Z0-9._%-]{2,}@[a-zA-Z0-9.-]{2,}\.[a-zA-Z]{2,4})?$"
            , ErrorMessage = "ruleEmailLenght")]
        public string bdEmailPec
        {
            get { return anagraficaFatturaSel != null ? anagraficaFatturaSel.EmailPec : string.Empty; }
            set
            {
                if(anagraficaFatturaSel != null) anagraficaFatturaSel.EmailPec = value;
                OnPropertyChanged("bdEmailPec");
            }
        }
        /// <summary>
        /// The pattern requires the value to start with seven letters or digits; the
        /// data-annotation validator treats empty values as valid.
        /// </summary>
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[a-zA-Z0-9]{7}"
            , ErrorMessage = "ruleCodDestinatarioB2BLenght")]
        public string bdCodDestinatario
        {
            get { return anagraficaFatturaSel != null ? anagraficaFatturaSel.CodDestinatario : string.Empty; }
            set 
            {
                if (anagraficaFatturaSel != null) anagraficaFatturaSel.CodDestinatario = value;
                OnPropertyChanged("bdCodDestinatario");
            }
        }
        /// <summary>
        /// The pattern requires the value to start with six letters or digits.
        /// </summary>
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[a-zA-Z0-9]{6}"
            , ErrorMessage = "ruleCodCUFLenght")]
        public string bdCodiceCUF
        {
            get { return anagraficaFatturaSel != null ? anagraficaFatturaSel.CodiceCUF : string.Empty; }
            set
            {
                if (anagraficaFatturaSel != null) anagraficaFatturaSel.CodiceCUF = value;
                OnPropertyChanged("bdCodiceCUF");
            }
        }

        public List<TipologiaAnagraf> bdTipologiaList
        {
            get { return tipologiaList; }
            set
            {
                tipologiaList = value;
                OnPropertyChanged("bdTipologiaList");
            }
        }

        public TipologiaAnagraf bdTipologiaSel
        {
            get { return tipologiaSel; }
            set
            {
                tipologiaSel = value;
                // Keeps the numeric type id and the record's IdTipo aligned with the selection, or
                // sets them to 0 when it is cleared, then re-applies the name/company split for
                // the new type.
                bdTipologiaId = value != null ? value.IdTipoAn : 0;
                SelectNomeCognomeOrRagSociale();
                OnPropertyChanged("bdTipologiaSel");
                // UseDenominazione and UseNomeCognome are derived from the selected type, so they
                // are refreshed here.
                OnPropertyChanged("UseDenominazione");
                OnPropertyChanged("UseNomeCognome");
            }
        }

        public int bdTipologiaId
        {
            get { return tipologiaId; }
            set
            {
                tipologiaId = value;
                OnPropertyChanged("bdTipologiaId");
                // Writes the type id straight into the record, so what is saved follows the
                // selected type.
                anagraficaFatturaSel.IdTipo = value;
            }
        }

        public List<Comune> bdComuniList
        {
            get { return comuneList; }
            set
            {
                comuneList = value;
                OnPropertyChanged("bdComuniList");
            }
        }
        /// <summary>
        /// Both flags are false when no type is selected, and in that case neither name nor company
        /// fields are adjusted on load or save.
        /// </summary>
        public bool UseNomeCognome
        {
            get
            {
                return tipologiaSel != null && tipologiaSel.UseNomeCognome;
            }
        }

        public bool UseDenominazione
        {
            get
            {
                return tipologiaSel != null && tipologiaSel.UseDenominazione;
            }
        }

        public bool IsNew
        {
            get { return State == ViewModelState.New; }
        }

        #endregion
        /// <summary>
        /// Trimmed text left in the municipality box when it lost focus; SaveRecord compares it
        /// with the selected municipality's name.
        /// </summary>
        private string comuneInserito = string.Empty;
        private void EmptyComune()
        {
            if (ResetComuneText != null)
            {
                // The view clears the text first, then the selection is cleared, which also
                // empties province, postal code and nation.
                ResetComuneText(null);
                bdComuneSel = null;
            }
        }


        private void SaveRecord()
        {

            var result = 0;

            // Typed text that differs from the selected municipality's name means the user never
            // picked a list entry, so the save stops with an error and the field is emptied.
            if (!string.IsNullOrEmpty(comuneInserito) && !comuneInserito.Equals(bdComune))
            {
                ShowMessage(LocRM.GetString("errorSelectComune").Replace("|", Environment.NewLine), MessageBoxButton.OK,
                            MessageBoxImage.Hand);
                EmptyComune();
                return;
            }

            // Only the field set that matches the type is kept: a name/surname type drops the
            // company name, and a company type clears name and surname.
            if (UseNomeCognome) bdRagSoc = string.Empty;
            else if (UseDenominazione) bdNome = bdCognome = string.Empty;

            if (State.Equals(ViewModelState.New))
            {
                // A null result from the insert aborts without closing; on success the view model
                // switches to Selected and result stays 0, so the control closes.
                if (_anagraficaModel.InsertAnagraficaFattura(anagraficaFatturaSel, anagraficaFatturaSel.AnaId) == null) return;
                State = ViewModelState.Selected;
            }
            else if (State.Equals(ViewModelState.Selected))
            {
                // A negative update result is turned into a localised message through
                // Utils.GetErrorMessage, with "|" rendered as line breaks, and the control stays
                // open.
                result = _anagraficaModel.UpdateAnagraficaFattura(anagraficaFatturaSel);
            }
            if (result < 0)
            {
                ShowMessage(LocRM.GetString(Utils.GetErrorMessage(result)).Replace("|", Environment.NewLine), MessageBoxButton.OK
                             , MessageBoxImage.Hand);
                return;
            }
            // Closing returns the saved record to the caller under REF_FATT_SELECTED.
            CloseUserControl( new Dictionary<string,object>
                                 {
                                     {REF_FATT_SELECTED,anagraficaFatturaSel}
                                 });
        }
        
        public void SelectionComuneChangedOperation(object param)
        {
            // A null parameter is ignored, and a parameter that is not a Comune becomes a null
            // selection.
            if (param != null)
                bdComuneSel = param as Comune;
        }

        private void OpenUCTab_TipiAnagr()
        {
            // Opens the registry-type table in another tab with no arguments, putting this view
            // model into Wait.
            InstanceIUserControlByClassNameWithParam(typeof(UCTabTipiAnagr).FullName, new Dictionary<string, object>(),
                                                     ViewModelState.Wait, ViewModelState.Selected);
        }
        
        public void CheckComuneValue(object param)
        {
            // A null parameter, a sender that is not an AutoCompleteBox, or blank text clears the
            // selection; in the last two cases the view is asked to reset the text.
            if (param == null)
            {
                bdComuneSel = null;
            }
            else
            {
                var input = param as AutoCompleteBox;
                if (input == null || string.IsNullOrWhiteSpace(input.Text))
                {
                    bdComuneSel = null;
                    if (ResetComuneText != null)
                        ResetComuneText(string.Empty);
                }
                else if (!string.IsNullOrEmpty(input.Text))
                    comuneInserito = input.Text.Trim();
            }
        }
        
        private void SelectTipologia()
        {
            try
            {
                // The record's own type id wins. When it is 0 or less, the type falls back to
                // IdTipologiaAnaPrincipale, e.g. IdTipo 0 with principal 3 selects the entry whose
                // IdTipoAn is 3, or null if none matches.
                bdTipologiaId = anagraficaFatturaSel.IdTipo;
                if (bdTipologiaList != null)
                {
                    if (bdTipologiaId > 0)
                        bdTipologiaSel = bdTipologiaList.Where(p => p.IdTipoAn == bdTipologiaId).FirstOrDefault();
                    else
                        bdTipologiaSel =
                            bdTipologiaList.Where(p => p.IdTipoAn == anagraficaFatturaSel.IdTipologiaAnaPrincipale)
                                           .FirstOrDefault();
                }
                
                // Notifies again even when the type list is still null and nothing was selected.
                OnPropertyChanged("bdTipologiaSel");
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }
        private void SelectNomeCognomeOrRagSociale()
        {
            // Reads the company name from the record, not from the bound field.
            var ragSoc = anagraficaFatturaSel.RagioneSociale;
            if (UseNomeCognome)
            {
                // When a name/surname type has no first name but has a company name, that name is
                // split at the first space. Example: "ABC DEF GHI" gives name "ABC" and surname
                // "DEF GHI"; a single word fills only the name.
                if (string.IsNullOrWhiteSpace(bdNome) && !string.IsNullOrWhiteSpace(ragSoc))
                {
                    var valori = ragSoc.Split(new[] { ' ' }, 2);
                    if (valori.Length > 0) bdNome = valori[0];
                    if (valori.Length > 1) bdCognome = valori[1];
                }
                else
                {
                    //prendo i valori dal dato originale relativo all'indirizzo che sto mofificando 
                    //per evitare di caricare i valori dall'anagraficaSelezionata che potrebbe avere al proprio interno valori non congruenti 
                    // parliamo della coppia nome / cognome
                    bdNome = anagraficaFatturaSel.Nome;
                    // Re-assigning the record's own values raises the notifications that refresh
                    // the view and the required-field check.
                    bdCognome = anagraficaFatturaSel.Cognome;
                }
            }
            else if (UseDenominazione)
            {
                // For a company type the stored company name is kept, or else built from name and
                // surname joined by a space; with both empty the result is a single space.
                bdRagSoc = !string.IsNullOrEmpty(ragSoc) ? ragSoc : bdNome + " " + bdCognome;
            }
        }
        #region PATTERN INPUT-OUTPUT
        protected override void LoadDataFromInput()
        {

            // Opening for a new or existing record requires an id entry, and the customer id is
            // also read with a cast.
            if ((State.Equals(ViewModelState.Selected) || State.Equals(ViewModelState.New)) && InputArguments.ContainsKey(REF_FATT_ID))
            {
                var idFatt = (int)InputArguments[REF_FATT_ID];
                var idAnag = (int)InputArguments[REF_ANA_ID];
                // The customer description is optional: if it is missing or not a string, the
                // exception is only logged and the label is left as it is.
                try
                {
                    var descrCliente = (string)InputArguments[REF_ANA_CLIENTE_DESCR];
                    if (!string.IsNullOrEmpty(descrCliente)) bdCliente = descrCliente;
                }
                catch (Exception ex)
                {
                    Session.Instance.GoLog.Trace(this, ex);
                }
                // A fresh record carrying only the two ids is created before bdId is set, so the
                // setter writes into it; Init then starts the loads.
                AnagraficaFatturaSel = new AnagraficaFattura()
                                           {
                                               Id = idFatt,
                                               AnaId = idAnag
                                           };
                bdId = idFatt;

                Init();
            }
            else if (InputArguments.ContainsKey("TipoAnagrSelected"))
            {
                // When a registry type is handed back in the arguments, the matching entry in
                // bdTipologiaList is selected by IdTipoAn, or null if none matches.
                bdTipologiaSel =
                    bdTipologiaList.Where(
                        p => p.IdTipoAn == ((TipologiaAnagraf)InputArguments["TipoAnagrSelected"]).IdTipoAn)
                                   .FirstOrDefault();

            }
        }

        #endregion

        /// <summary>
        /// True when the company-name field is non-blank or both name and surname are non-blank;
        /// CanSave requires it.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "PROVA.....")]
        public bool VerifyCampiObbligatori
        {
            get
            {
                return !string.IsNullOrWhiteSpace(ragSoc) ||
                     (!string.IsNullOrWhiteSpace(bdNome) && !string.IsNullOrWhiteSpace(bdCognome));
            }
        }
    }
}
