/*
 * Collects surname, first name, birth date, sex and a birthplace, then asks ComuniModel to compute
 * a code from them. The birthplace is a municipality checked against a loaded list or, when
 * IsEstero is set, a nation Pair. Init starts two list loads with semaforo set to 2, and each
 * completion counts down once; IsBusy clears when both have reported. The calculation is enabled
 * only while not busy and IsValid holds. The result comes back through OnCalculateCompleted, and
 * SelCommand closes the control, returning the code and the birth date.
 */
using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace ObreTo.ViewModel
{
    public class UCCodiceFiscaleViewModel : UserControlAbstractViewModel
    {

        #region Costanti

        /// <summary>
        /// These keys are read from InputArguments and used in the close arguments; REF_NOME and
        /// REF_COGNOME double as property-changed names.
        /// </summary>
        public const string REF_RAGSOC = "RagSoc";
        public const string REF_DATA = "DataN";
        public const string REF_CF = "CF";

        public const string REF_COGNOME = "Cognome";
        public const string REF_NOME = "Nome";
        #endregion
        #region Membri

        private string nome;
        private string cognome;

        private DateTime? dataNascita;

        private SessoEnum sesso;

        private bool isEstero;

        //Comune

        private string comuneSel;
        /// <summary>
        /// Filled by the municipality load; LuogoNascita accepts comuneSel only if it appears in
        /// this list.
        /// </summary>
        private List<string> comuneList;
        private ComuniModel _comuniModel;

        //Nazione
        private Pair nazioneSel; 
        /// <summary>
        /// Each Pair's Key is what the calculation sends as the birthplace code for a foreign
        /// birth.
        /// </summary>
        private List<Pair> nazioniList;
        
        private string codiceFiscale;
        public DelegateCommand CalcolaCodiceFiscaleCommand { get; set; }
        public DelegateCommand ExchangeCommand { get; set; }

        /// <summary>
        /// Hold the trimmed text typed into the autocomplete boxes when Enter is pressed without
        /// choosing a suggestion.
        /// </summary>
        private string comuneInserito = string.Empty;
        private string nazioneInserita = string.Empty;
        #endregion
        /// <summary>
        /// InitModels runs first, so the model events are wired before any load starts. The
        /// defaults leave the birthplace as a municipality and the sex as M.
        /// </summary>
        public UCCodiceFiscaleViewModel()
        {
            InitModels();

            //Comuni
            SelectionComuneChangedCommand = new ActiveCommand(SelectionComuneChangedOperation);
            // The second command of each pair handles typed text that was never chosen from the
            // suggestions.
            SelectionComuneChangedCommand2 = new ActiveCommand(CheckComuneValue);

            //Nazioni
            SelectionNazioneChangedCommand = new ActiveCommand(SelectionNazioneChangedOperation);
            SelectionNazioneChangedCommand2 = new ActiveCommand(CheckNazioneValue);

         CalcolaCodiceFiscaleCommand = new DelegateCommand(new Action<object>(CalcolaCodiceFiscaleOperation),
                                                            new Func<object, bool>(o => CanCalcolaCodiceFiscale)
                                                            );

            // Swaps Nome and Cognome through their setters, so each raises its change
            // notification; enabled when either is non-empty.
            ExchangeCommand = new DelegateCommand(
                                                (o) => { var t = Nome; Nome = Cognome; Cognome = t; },
                                                (o) => !String.IsNullOrEmpty(Nome) || !string.IsNullOrEmpty(Cognome)
                                            );

            // Enabled only once a non-blank code has come back from the calculation.
            SelCommand = new DelegateCommand(new Action<object>(SelOperation),
                                           (o) => { return !string.IsNullOrWhiteSpace(CodiceFiscale); });

            IsEstero = false; 
            Sesso = SessoEnum.M;
        }

        /// <summary>
        /// Subscribes to the three completion events that DestroyModels removes and registers the
        /// model with the base class.
        /// </summary>
        public override void InitModels()
        {
            _comuniModel = new ComuniModel();
            _comuniModel.OnGetElencoComuniCompleted += _comuneModel_OnGetElencoCompleted;
            _comuniModel.OnGetElencoNazioniCompleted += _comuniModel_OnGetElencoNazioniCompleted;
            _comuniModel.OnCalculateCompleted += _comuniModel_OnCalculateCompleted;
            AddBaseModel(_comuniModel);
            base.InitModels();
        }

        public override void DestroyModels()
        {
            _comuniModel.OnGetElencoComuniCompleted -= _comuneModel_OnGetElencoCompleted;
            _comuniModel.OnGetElencoNazioniCompleted -= _comuniModel_OnGetElencoNazioniCompleted;
            _comuniModel.OnCalculateCompleted -= _comuniModel_OnCalculateCompleted;
            base.DestroyModels();
        }

        public override void Close()
        {
            base.Close();
        }

        protected override void LoadDataFromInput()
        {
            // The first space splits the value into two parts: "A B C" gives Nome "A" and Cognome
            // "B C". A single word sets only Nome.
            if (InputArguments.ContainsKey(REF_RAGSOC) && !String.IsNullOrWhiteSpace((string)InputArguments[REF_RAGSOC]))
            {
                var parole = ((string)InputArguments[REF_RAGSOC]).Split(new char[] { ' ' }, 2);
                if (parole.Length > 0) Nome = parole[0];
                if (parole.Length > 1) Cognome = parole[1];
            }
            // Explicit surname and name arguments are applied after the split and override its
            // values.
            if (InputArguments.ContainsKey(REF_COGNOME) && !String.IsNullOrWhiteSpace((string)InputArguments[REF_COGNOME])) Cognome = (string)InputArguments[REF_COGNOME];
            if (InputArguments.ContainsKey(REF_NOME) && !String.IsNullOrWhiteSpace((string)InputArguments[REF_NOME])) Nome = (string)InputArguments[REF_NOME];
            if (InputArguments.ContainsKey(REF_DATA))
            {
                // The value is cast directly, so it must be a DateTime, null or a DateTime?.
                DataNascita = (DateTime?)InputArguments[REF_DATA];
            }
            Init();
        }

        public override void Init()
        {
            base.Init();
            IsBusy = true;
            IsChanged = false;
            // Set to 2 before the two loads start, one count for each completion handler.
            semaforo = 2;
            _comuniModel.GetElencoPartial();
            _comuniModel.GetElencoNazioni();
        }

        protected override void CheckInitCompleted()
        {
            // The decrement is atomic; IsBusy clears only when the second of the two loads reports
            // in.
            if (System.Threading.Interlocked.Decrement(ref semaforo) == 0)
            {
                IsBusy = false;
            }
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
        }

        protected override void RefreshViewModelCommandsConditioned()
        {
                // Only the calculate command depends on the input fields, so the setters refresh
                // just this one.
                RaiseCanExecuteForCommand(CalcolaCodiceFiscaleCommand);
        }

        public override string GetLabel()
        {
            return LocRM.GetString("CodiceFiscale");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("CodiceFiscale");

        }

        public override string GetModuleCode()
        {
            return string.Empty;
        }

        #region Properties

        [Required(ErrorMessage = "ruleNomeRequire")]
        public string Nome
        {
            get { return nome; }
            set
            {
                // Every input setter raises its change notification and then refreshes the
                // calculate command's CanExecute.
                nome = value;
                OnPropertyChanged(REF_NOME);
                RefreshViewModelCommandsConditioned();
            }
        }

        [Required(ErrorMessage = "ruleCognomeRequire")]
        public string Cognome
        {
            get { return cognome; }
            set
            {
                cognome = value;
                OnPropertyChanged(REF_COGNOME);
                RefreshViewModelCommandsConditioned();
            }
        }

        public DateTime? DataNascita
        {
            get { return dataNascita; }
            set
            {
                dataNascita = value;
                OnPropertyChanged("DataNascita");
                RefreshViewModelCommandsConditioned();
            }
        }
        [Required(ErrorMessage = "ruleDataNascitaRequire")]
        public string DataDiNascitaToString
        {
            // Gives the Required attribute a string to test: "OK" when a date is set and null
            // otherwise.
            get { return dataNascita != null ? "OK" : null; }
        }
 
        public SessoEnum Sesso
        {
            get { return sesso; }
            set
            {
                sesso = value;
                OnPropertyChanged("Sesso");
                RefreshViewModelCommandsConditioned();
            }
        }

        [Required(ErrorMessage = "ruleSessoRequire")]
        public string SessoToString
        {
            // SessoEnum.None yields null, which fails the Required check; any other sex yields
            // "OK".
            get { return SessoEnum.None.Equals(sesso) ? null : "OK"; }
        }

        
        public bool IsEstero
        {
            get { return isEstero; }
            set
            {
                isEstero = value;
                OnPropertyChanged("IsEstero");
            }
        }

        //Comuni
        [Required(ErrorMessage = "ruleLuogoNascitaRequire")]
        public string LuogoNascita
        {
            get {
                // For a foreign birth, the selected nation needs a non-blank Key. Otherwise
                // comuneSel must be non-blank and equal, case-sensitive, to an entry of
                // comuneList. "OK" means valid and null means missing.
                return isEstero
                    ? (nazioneSel != null && !string.IsNullOrWhiteSpace(nazioneSel.Key) ? "OK" : null) 
                    : !string.IsNullOrWhiteSpace(comuneSel) && comuneList.Any(c => c.Equals(comuneSel)) ? "OK" : null;
            }
        }
        #endregion
        #region commands

        public ActiveCommand SelectionComuneChangedCommand { get; set; }
        public ActiveCommand SelectionComuneChangedCommand2 { get; set; }//aggiunta per gestione INvio dopo aver inserito il testo senza selezionare

        private void _comuneModel_OnGetElencoCompleted(object sender, EventArgs e)
        {
            // The list comes back as the event's sender; it is handled on the dispatcher at Send
            // priority.
            Dispatcher.BeginInvoke(new GenericEventHandler(OnGetElencoComuneCompleted), System.Windows.Threading.DispatcherPriority.Send, sender);
        }
        private void CalcolaCodiceFiscaleOperation(object o)
        {
            // A missing birth date is sent as DateTime.MinValue. A foreign birth sends the
            // nation's Key as CodiceComune, otherwise the municipality name. The result arrives
            // later through _comuniModel_OnCalculateCompleted.
            DatiAnagrafici p = new DatiAnagrafici { Cognome = cognome, Nome = nome, Sesso = Sesso.ToString(), Data = DataNascita.HasValue ? DataNascita.Value : DateTime.MinValue };
            if (isEstero)
                p.CodiceComune = nazioneSel.Key;
            else
                p.Comune = comuneSel;
            _comuniModel.CalculateCF(p);
        }

        private bool CanCalcolaCodiceFiscale
        {
            get
            {
                // Not busy means both lists have loaded.
                return !IsBusy && IsValid;
            }
        }

        #region Comuni
        public List<string> bdComuniList
        {
            get { return comuneList; }
            set
            {
                comuneList = value;
                OnPropertyChanged("bdComuniList");
            }
        }

        public string bdComune
        {
            get { return comuneSel; }
            set
            {
                comuneSel = value;
                OnPropertyChanged("bdComune");
                RefreshViewModelCommandsConditioned();
            }
        }

        private void OnGetElencoComuneCompleted(object o)
        {
            try
            {
                var result = o as List<string>;
                if (result != null)
                {
                    // A result that is not a List<string> becomes an empty list, so the
                    // municipality check always has a list to search.
                    bdComuniList = result;
                }
                else
                {
                    bdComuniList = new List<String>();
                }
            }
            finally
            {
                // Decrementing in finally makes sure this load is counted even if the assignment
                // throws.
                CheckInitCompleted();
            }
        }
        public void CheckComuneValue(object param)//aggiunta per gestione INvio dopo aver inserito il testo senza selezionare
        {
            // A null parameter clears the selection. Blank text clears both the selection and the
            // box. Other text is stored trimmed in comuneInserito, and bdComune is left unchanged.
            if (param == null)
            {
                bdComune = null;
            }
            else
            {
                var t = param as AutoCompleteBox;
                if (t == null || string.IsNullOrWhiteSpace(t.Text))
                {
                    bdComune = null;
                    t.Text = "";
                }
                else
                {
                    if (!String.IsNullOrEmpty(t.Text)) comuneInserito = t.Text.Trim();
                }
            }
        }

        public void SelectionComuneChangedOperation(object param)
        {
            // A null selection is ignored, so clearing the suggestion list does not reset
            // bdComune. A parameter that is not a string sets it to null.
            if (param != null)
                bdComune = param as string;
        }
        #endregion


        #endregion

        #region Nazione


        /*Nazioni*/
        public ActiveCommand SelectionNazioneChangedCommand { get; set; }
        public ActiveCommand SelectionNazioneChangedCommand2 { get; set; }//aggiunta per gestione INvio dopo aver inserito il testo senza selezionare

        private void _comuniModel_OnGetElencoNazioniCompleted(object sender, EventArgs e)
        {
            Dispatcher.BeginInvoke(new GenericEventHandler(OnGetElencoNazioniCompleted), System.Windows.Threading.DispatcherPriority.Send, sender);
        }

        public List<Pair> bdNazioniList
        {
            get { return nazioniList; }
            set
            {
                nazioniList = value;
                OnPropertyChanged("bdNazioniList");
            }
        }

        public Pair bdNazione
        {
            get { return nazioneSel; }
            set
            {
                nazioneSel = value;
                OnPropertyChanged("bdNazione");
                RefreshViewModelCommandsConditioned();
            }
        }

        private void OnGetElencoNazioniCompleted(object o)
        {
            try
            {
                var result = o as Pair[];

                // Unlike the municipality load, a result that is not a Pair[] leaves the nation
                // list as it was.
                if (result != null) bdNazioniList = result.ToList();
            }
            finally
            {
                // As for the municipalities, the countdown happens in finally whatever the result.
                CheckInitCompleted();
            }
        }
        public void CheckNazioneValue(object param)//aggiunta per gestione INvio dopo aver inserito il testo senza selezionare
        {
            // Same handling as CheckComuneValue, applied to the nation selection and
            // nazioneInserita.
            if (param == null)
            {
                bdNazione = null;
            }
            else
            {
                var t = param as AutoCompleteBox;
                if (t == null || string.IsNullOrWhiteSpace(t.Text))
                {
                    bdNazione = null;
                    t.Text = "";
                }
                else
                {
                    if (!String.IsNullOrEmpty(t.Text)) nazioneInserita = t.Text.Trim();
                }
            }
        }

        public void SelectionNazioneChangedOperation(object param)
        {
            // Null is ignored; a parameter that is not a Pair sets the selection to null.
            if (param != null)
                bdNazione = param as Pair;
        }


        #endregion


        #region CF
        private void _comuniModel_OnCalculateCompleted(object sender, EventArgs e)
        {
            // The computed code arrives as the event's sender and is stored via ToString. Both
            // dependent properties are then notified and the commands refreshed.
            codiceFiscale = sender.ToString();
            OnPropertyChanged("CodiceFiscale");
            OnPropertyChanged("AlertMessage");
            RefreshDelegateCommand();
        }
        public string CodiceFiscale
        {
            get { return codiceFiscale; }
        }

        public string AlertMessage
        {
            get
            {
                // Non-empty only for a 16-character code whose characters at index 11 to 14 are
                // "A000". For example, "XXXXXXXXXXXA000X" produces the alert; a 15-character code
                // never does.
                return !String.IsNullOrWhiteSpace(codiceFiscale) && codiceFiscale.Length == 16 && "A000".Equals(codiceFiscale.Substring(11, 4)) ? LocRM.GetString("AlertCodiceErariale") : String.Empty;
            }
        }
        private void SelOperation(object o)
        {
            // The control closes returning the computed code under REF_CF and the current birth
            // date under REF_DATA.
            Dictionary<string, Object> args = new Dictionary<string, object>() { 
                                                                                { REF_CF, codiceFiscale}, 
                                                                                { REF_DATA,DataNascita}
                                                                     };
            CloseUserControl(args);
        }
        #endregion
    }
}
