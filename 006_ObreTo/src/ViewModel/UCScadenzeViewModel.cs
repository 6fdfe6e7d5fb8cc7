/*
 * Drives the tab that shows one deadline record and its payments, letting the user register a new
 * payment or delete one while keeping the paid and remaining amounts in step. LoadDataFromInput
 * takes the deadline id from the input arguments and calls Init, which sets a counter to 2 and
 * starts two asynchronous model loads. Each completion is moved onto the dispatcher, stores its
 * data and decrements the counter; only the second one fills the header properties and clears the
 * busy flag. SaveRecord and DeleteRecord change the payment list through the model, and
 * RedreshImportoValori then recomputes the totals and writes them back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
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
    public class UCScadenzeViewModel : UserControlTabAbstractViewModel
    {
        /// <summary>
        /// Returned by GetModuleCode as the code of this module.
        /// </summary>
        public const string MODULE_CODE = "mnuScadenze";

        /// <summary>
        /// Key under which the current deadline record is handed back when the control closes.
        /// </summary>
        public const string REF_SCADENZA = "Scadenza";
        #region "Proprietà"
        #region "Model"
        private ScadenziarioModel _scadenziarioModel = null;
        #endregion

        #region "Gestione INotifyPropertyChanged"

        /// <summary>
        /// Payment row selected in the grid; CanDelete depends on it being non-null.
        /// </summary>
        private ScadenziarioPag pbRecScelto = null;

        /// <summary>
        /// Raw text of the amount typed for a new payment; IsOkScadenza and CheckDati read this
        /// field directly, not the ImpPagatoFilter getter.
        /// </summary>
        private string impPagatoFilter = null;
        private DateTime dataPagamentoFilter;

        private ObservableCollection<ScadenziarioPag> scadenzePagList = null;

        private Scadenziario scadenzaSel = null;

        private string cliente = null;
        private string nrDoc = null;
        private DateTime dtPagamento = new DateTime();
        private string pagamento = null;

        private decimal impTotale = 0;
        private decimal impPagato = 0;
        private decimal saldo = 0;
        /// <summary>
        /// Part of the paid amount not covered by the loaded payment rows; it is fixed once loading
        /// completes and added to the row sum every time the totals are recomputed.
        /// </summary>
        private decimal acconto = 0;

        public DelegateCommand DeleteScadenziarioPagCommand { get; set; }
        #endregion

        #endregion

        #region "Public"

        /// <summary>
        /// Costruttore
        /// </summary>
        public UCScadenzeViewModel()
        {
            // The list exists before any load, so an empty load result and SaveRecord still have a
            // collection to work with.
            ScadenzePagList = new ObservableCollection<ScadenziarioPag>();
            InitModels();
            // OK saves the typed payment and is enabled only while CanSave holds.
            OkCommand = new DelegateCommand(o => SaveRecord(), o => CanSave);
            DeleteScadenziarioPagCommand = new DelegateCommand(o => DeleteRecord(), o => CanDelete);
            InitDelegateCommand();
        }


        /// <summary>
        /// Inizializza il Model
        /// </summary>
        public override void InitModels()
        {
            //Init Model
            _scadenziarioModel = new ObreTo.Model.ScadenziarioModel();
            // Both completion handlers must be attached before Init starts the loads, otherwise
            // the counter never reaches zero.
            _scadenziarioModel.OnGetScadenziarioCompleted += new ScadenziarioModel.ScadenziarioDettEventHandler(_scadenziarioModel_OnGetScadenziarioCompleted);
            _scadenziarioModel.OnGetElencoScadenzePagCompleted += new ScadenziarioModel.ScadenziarioPagEventHandler(_scadenziarioModel_OnGetScadenzePagCompleted);

            AddBaseModel(_scadenziarioModel);
            base.InitModels();
        }

        /// <summary>
        /// Refresh da eseguire dopo il refresh dei command unconditioned
        /// </summary>
        protected override void RefreshViewModelCommandsConditioned()
        {
            // Delete enablement depends on the selected row, so its CanExecute is raised again
            // here.
            RaiseCanExecuteForCommand(DeleteScadenziarioPagCommand);
        }

        /// <summary>
        /// Refresh da eseguire prima del refresh dei command unconditioned
        /// </summary>
        protected override void RefreshViewModelCommandsUnConditioned()
        {
        }

        /// <summary>
        /// Distrugge il Model
        /// </summary>
        public override void DestroyModels()
        {
            // Removing with new delegate instances works because delegates compare equal when
            // their target and method match.
            _scadenziarioModel.OnGetScadenziarioCompleted -= new ScadenziarioModel.ScadenziarioDettEventHandler(_scadenziarioModel_OnGetScadenziarioCompleted);
            _scadenziarioModel.OnGetElencoScadenzePagCompleted -= new ScadenziarioModel.ScadenziarioPagEventHandler(_scadenziarioModel_OnGetScadenzePagCompleted);
            base.DestroyModels();
        }

        /// <summary>
        /// Metodo di inizializzazione dati ViewModel
        /// </summary>
        public override void Init()
        {
            //Inizializo data filtro a oggi
            DataPagamentoFilter = DateTime.Now;
            //Se in modalità selezione
            if (State == ViewModelState.Selected && ScadenzaSel.ScaId > 0)
            {
                //Spinner on
                IsBusy = true;

                //Inizializzo il semaforo
                this.semaforo = 2;

                // Both loads report back through CheckInitCompleted, which is why the counter
                // starts at 2; the order in which they finish does not matter.
                _scadenziarioModel.GetScadenziarioAsync(ScadenzaSel.ScaId);
                _scadenziarioModel.GetScadenziarioPagAsync(ScadenzaSel.ScaId);
            }
        }

        /// <summary>
        /// Esegue la verifica se i vari metodi di inizializzazione dei dati datasource sono stati completati e nel caso positivo disabilita lo spinner
        /// </summary>
        protected override void CheckInitCompleted()
        {
            //SE ha decrementato il semaforo è arrivato a zero allora disabilito lo spinner, altrimenti no!
            if (Interlocked.Decrement(ref this.semaforo) == 0)
            {
                //Mostro i dati della testata
                if (scadenzaSel != null)
                {
                    // The header is filled only after both loads, because acconto needs the
                    // payment list. The null check reads the field, since the property getter
                    // would create an empty record; if the header load returned null the header is
                    // left as it was.
                    bdCliente = ScadenzaSel.Anag != null ? ScadenzaSel.Anag.AnagraficaPrincipale.RagioneSociale : "";
                    bdNrDoc = ScadenzaSel.ScaNrDoc;
                    bdDtPagamento = ScadenzaSel.ScaDtDoc;
                    bdPagamento = ScadenzaSel.Pagamento != null ? ScadenzaSel.Pagamento.ModalitaPagamento.PagDesc : "";
                    bdImpTotale = ScadenzaSel.ScaImpTotale;
                    bdImpPagato = ScadenzaSel.ScaImpPagato;
                    bdSaldo = ScadenzaSel.ScaImpResiduo;
                    // Example: paid amount 100 with rows of 30 and 20 gives acconto 50. It reads
                    // the impPagato field just set through bdImpPagato; with no rows the whole
                    // paid amount becomes acconto.
                    acconto = impPagato - (scadenzePagList != null && scadenzePagList.Any() ? scadenzePagList.Sum(s => s.ScpImporto) : 0);
                }

                // Reached only by the second completion, so the spinner stays on until both loads
                // are done.
                IsBusy = false;
            }
        }

        /// <summary>
        /// Metodo in cui il ViewModel carica il suo stato in base al model scelto in input
        /// </summary>
        protected override void LoadDataFromInput()
        {
            // Nothing is loaded unless the tab is in Selected state and the id argument is
            // present.
            if (this.State.Equals(ViewModelState.Selected))
            {
                if (InputArguments.ContainsKey("REF_ID_SCADENZA"))
                {
                    // The argument must be a boxed int; any other type makes this cast throw.
                    int id = (int)InputArguments["REF_ID_SCADENZA"];
                    //Carico id Scadenza
                    ScadenzaSel = new Scadenziario();
                    ScadenzaSel.ScaId = id;
                    //Inizializzo il ViewModel 
                    Init();
                }
            }
        }

        /// <summary>
        /// Metodo che resistuisce il parametro label del viewmodel corrente
        /// </summary>
        /// <returns></returns>
        public override string GetLabel()
        {
            return LocRM.GetString("lblScadenze");
        }

        /// <summary>
        /// Metodo per impostare la label della navbar padre
        /// </summary>
        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("lblScadenze");

        }

        /// <summary>
        /// Restituisce codice modulo
        /// </summary>
        /// <returns></returns>
        public override string GetModuleCode()
        {
            return UCScadenzeViewModel.MODULE_CODE;
        }
        #endregion

        #region "Eventi"
        void _scadenziarioModel_OnGetScadenziarioCompleted(object sender, ScadenziarioDettEventArgs ae)
        {
            // Runs the handler on the dispatcher thread at Send priority, so bound properties are
            // set there and the two completions are handled one at a time.
            Dispatcher.BeginInvoke(new HandlerScadenziarioDettComplete(OnGetScadenziarioCompleted), System.Windows.Threading.DispatcherPriority.Send, ae);
        }
        void _scadenziarioModel_OnGetScadenzePagCompleted(object sender, ScadenziarioPagEventArgs ae)
        {
            Dispatcher.BeginInvoke(new HandlerScadenziarioPagComplete(OnGetScadenzePagCompleted), System.Windows.Threading.DispatcherPriority.Send, ae);
        }

        public delegate void HandlerScadenziarioDettComplete(ScadenziarioDettEventArgs ae);
        private void OnGetScadenziarioCompleted(ScadenziarioDettEventArgs ae)
        {
            // A null record is kept here; the property getter will then hand out a fresh empty
            // record.
            ScadenzaSel = ae.Scad;
            CheckInitCompleted();
        }

        public delegate void HandlerScadenziarioPagComplete(ScadenziarioPagEventArgs ae);
        private void OnGetScadenzePagCompleted(ScadenziarioPagEventArgs ae)
        {
            // An empty result keeps the current list instead of replacing it.
            if (ae.Elenco.Count > 0)
            {
                ScadenzePagList = new ObservableCollection<ScadenziarioPag>(ae.Elenco);
            }
            CheckInitCompleted();
        }
        #endregion

        #region Parametri
        public ScadenziarioPag PbRecScelto
        {
            get { return pbRecScelto; }
            set
            {
                pbRecScelto = value;
                // Also passed to the base as the grid selection.
                SelectedItemInGrid = value;
                OnPropertyChanged("PbRecScelto");
            }
        }

        public string ImpPagatoFilter
        {
            get
            {
                // Empty text reads as "0", so SaveRecord parses zero, while IsOkScadenza still
                // sees the raw empty field.
                return string.IsNullOrEmpty(impPagatoFilter) ? "0" : impPagatoFilter;
            }
            set
            {
                // Commands are refreshed only when the OK condition flips: typing "5" after ""
                // refreshes, changing "5" to "50" does not.
                var wasOk = IsOkScadenza;
                impPagatoFilter = value;
                OnPropertyChanged("ImpPagatoFilter");
                if (wasOk != IsOkScadenza)
                    RefreshDelegateCommand();
            }
        }

        public DateTime DataPagamentoFilter
        {
            get { return dataPagamentoFilter; }
            set
            {
                var wasOk = IsOkScadenza;
                dataPagamentoFilter = value;
                OnPropertyChanged("DataPagamentoFilter");
                if (wasOk != IsOkScadenza)
                    RefreshDelegateCommand();
            }
        }

        public ObservableCollection<ScadenziarioPag> ScadenzePagList
        {
            get { return scadenzePagList; }
            set
            {
                scadenzePagList = value;
                OnPropertyChanged("ScadenzePagList");
            }
        }

        public Scadenziario ScadenzaSel
        {
            // Creates an empty record on first read, so this property never returns null.
            get { return scadenzaSel ?? (scadenzaSel = new Scadenziario()); }
            set
            {
                scadenzaSel = value;
                OnPropertyChanged("ScadenzaSel");
            }
        }

        #region "Dati di testata scadenza"
        /// <summary>
        /// Header values shown in the view are filled by CheckInitCompleted; bdImpPagato and
        /// bdSaldo are also rewritten after each insert or delete.
        /// </summary>
        public string bdCliente
        {
            get { return cliente; }
            set
            {
                cliente = value;
                OnPropertyChanged("bdCliente");
            }
        }

        public string bdNrDoc
        {
            get { return nrDoc; }
            set
            {
                nrDoc = value;
                OnPropertyChanged("bdNrDoc");
            }
        }

        public DateTime bdDtPagamento
        {
            get { return dtPagamento; }
            set
            {
                dtPagamento = value;
                OnPropertyChanged("bdDtPagamento");
            }
        }

        public string bdPagamento
        {
            get { return pagamento; }
            set
            {
                pagamento = value;
                OnPropertyChanged("bdPagamento");
            }
        }

        public decimal bdImpTotale
        {
            get { return impTotale; }
            set
            {
                impTotale = value;
                OnPropertyChanged("bdImpTotale");
            }
        }

        public decimal bdImpPagato
        {
            get { return impPagato; }
            set
            {
                impPagato = value;
                OnPropertyChanged("bdImpPagato");
            }
        }

        public decimal bdSaldo
        {
            get { return saldo; }
            set
            {
                saldo = value;
                OnPropertyChanged("bdSaldo");
            }
        }
        #endregion
        #endregion

        private decimal GetTotalPagamenti()
        {
            // Example: acconto 50 plus rows 30, 20 and 10 gives a total paid of 110.
            var result = acconto;
            if (ScadenzePagList != null)
            {
                result += ScadenzePagList.Sum(s => s.ScpImporto);
            }

            return result;
        }

        private void RedreshImportoValori()
        {
            var pagato = GetTotalPagamenti();
            bdImpPagato = pagato;
            // Example: total 200 and paid 110 give a remaining amount of 90.
            bdSaldo = bdImpTotale - bdImpPagato;
            // Writes the new paid amount to the model; the third argument is true only when the
            // remaining amount is exactly zero.
            _scadenziarioModel.UpdateImpPagato(ScadenzaSel.ScaId, pagato, bdSaldo==0);
            OnPropertyChanged("ScpImporto"); 
        }

        private bool CheckDati()
        {
            // Accepts any time up to the end of today; Init sets the date to now, which passes.
            var result = DataPagamentoFilter < DateTime.Today.AddDays(1);
            if (!result) 
                ShowMessage(LocRM.GetString("ERR_DATA_INSERIMENTO_DATA_PAGAMENTO"), MessageBoxButton.OK, MessageBoxImage.Hand);

            // The amount is checked only when the date passes, so at most one message is shown.
            if (result)
            {
                decimal impPagato;
                // Parses with the current culture; text that fails to parse leaves zero, which
                // passes the check below.
                decimal.TryParse(impPagatoFilter, out impPagato);
                // The amount may equal the remaining amount: with 90 left, 90 is accepted and
                // 90.01 rejected.
                result = impPagato <= bdSaldo;
                if (!result) 
                    ShowMessage(LocRM.GetString("ERR_INSERIMENTO_IMPORTO_PAGAMENTO_2"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            return result;
            
        }
        #region "Proprietà comandi base"

        private bool IsOkScadenza
        {
            get
            {
                // Only blank text and the exact string "0" count as missing; "0.00" counts as
                // entered.
                return !string.IsNullOrWhiteSpace(impPagatoFilter) && impPagatoFilter != "0";
            }
        }
        public override bool CanSave
        {
            get
            {
                // OK needs both the base conditions and a typed amount.
                return base.CanSave && IsOkScadenza;
            }
        }
        /// <summary>
        /// Search, new, modify and print are turned off for this tab; their command methods below
        /// are empty.
        /// </summary>
        public override bool CanSearch
        {
            get { return false; }
        }

        public override bool CanAddNew
        {
            get { return false; }
        }

        public override bool CanModify
        {
            get { return false; }
        }

        public override bool CanPrint
        {
            get { return false; }
        }

        #endregion

        #region "Comandi base"

        public override void NewRecord()
        {
        }

        public override void EditRecord()
        {
        }

        public override void SaveRecord()
        {
            if (CheckDati())
            {
                // Outside Selected state nothing is inserted, but the control still closes below.
                if (State == ViewModelState.Selected)
                {
                    try
                    {
                        decimal importo;
                        decimal.TryParse(ImpPagatoFilter, out importo);
                        // The input is cleared before the insert, so it stays cleared even when
                        // the insert returns an error; the setter also disables OK.
                        ImpPagatoFilter = string.Empty;

                        var pag = new ScadenziarioPag
                        {
                            ScpDtPag = DataPagamentoFilter,
                            ScpIDTestata = ScadenzaSel.ScaId,
                            ScpImporto = importo
                        };

                        int result = _scadenziarioModel.InsertScadenziarioPag(pag);
                        // A negative result is an error code, turned into a localized message
                        // whose "|" separators become line breaks; the control stays open.
                        if (result < 0)
                        {
                            ShowMessage(LocRM.GetString(Utils.GetErrorMessage(result)).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Hand);
                            return;
                        }
                        if (ScadenzePagList == null)
                        {
                            ScadenzePagList = new ObservableCollection<ScadenziarioPag>();
                        }
                        // The row is added locally only after the model accepted it, so the totals
                        // below include it.
                        ScadenzePagList.Add(pag);

                        // Recomputes paid and remaining amounts from acconto plus all rows and
                        // writes them through the model.
                        RedreshImportoValori();
                        State = ViewModelState.Selected;
                    }
                    catch (Exception ex)
                    {
                        // Any exception is logged and reported generically, and the control stays
                        // open.
                        Session.Instance.GoLog.Trace(this, ex);
                        ShowMessage(LocRM.GetString("ERR_GENERIC"), MessageBoxButton.OK, MessageBoxImage.Hand);
                        return;
                    }
                }
                
                // Closes and returns the current record under REF_SCADENZA; reached after a
                // successful insert or when the state is not Selected.
                CloseUserControl(new Dictionary<string, object> { { REF_SCADENZA, ScadenzaSel } });
            }
        }

        public override bool CanDelete
        {
            // Needs a selected payment row on top of the base conditions.
            get { return base.CanDelete && pbRecScelto != null; }
        }

        public override void DeleteRecord()
        {
            if (PbRecScelto != null)
            {
                try
                {
                    // The deletion runs inside the dialog callback and only when the user answers
                    // Yes.
                    DialogService.Show(LocRM.GetString("Elimina"),
                                        LocRM.GetString("ERR_UC_CONFIRM_DELETE"),
                                        MessageBoxButton.YesNo,
                                        MessageBoxImage.Question,
                                        delegate(MessageBoxResult result)
                                        {
                                            if (result.Equals(MessageBoxResult.Yes))
                                            {
                                                // A negative return code is shown as a localized
                                                // error and leaves the list unchanged.
                                                int returnCode = _scadenziarioModel.DeleteScadenziarioPag(pbRecScelto.ScpID);
                                                if (returnCode < 0)
                                                    ShowMessage(LocRM.GetString(Utils.GetErrorMessage(returnCode)).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Hand);
                                                else
                                                {
                                                    // The row is removed locally and the totals are
                                                    // recomputed and written back, as after an insert.
                                                    ScadenzePagList.Remove(pbRecScelto);
                                                    RedreshImportoValori();
                                                }
                                            }
                                        });
                }
                catch (Exception ex)
                {
                    // Exceptions raised inside the try are logged without any message to the user.
                    Session.Instance.GoLog.Trace(this, ex);
                }
            }
        }

        public override void FiltraRecord()
        {
        }


        public override void ClearFilter()
        {
        }

        public override void PrintRecords()
        {
        }

        #endregion

        #region "Implementazione funzioni virtuali"

        protected override void SelOperation()
        {
        }

        #endregion
    }
}
