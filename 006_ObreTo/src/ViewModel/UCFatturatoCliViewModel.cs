/*
 * Drives a screen that lists issued documents as revenue per customer over a date range, with
 * optional customer and customer-type filters and a print action. On Init the customer list loads
 * first, then the customer types, and that second completion resets the filters to their defaults,
 * which starts the first search. Each search asks DocumentiModel for the documents between
 * TmpDtStart and TmpDtEnd, for one customer or for all. The result is then filtered locally by
 * customer type before it reaches PbListaGrid. IsBusy is set when a search starts and cleared when
 * its result arrives, and the Can properties read it to enable commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using ObreTo.Model;
using ObreTo.Utilities;

using Mivora.Common.CommonObject;
using ObreTo.Command;
using System.Windows;
using System.Windows.Input;
using ObreTo.View;
using ObreTo.Service;
using System.Windows.Threading;

using System.Diagnostics;

namespace ObreTo.ViewModel
{
    class UCFatturatoCliViewModel : UserControlAbstractViewModel
    {
        public const string MODULE_CODE = "mnuFatturatoCli";

        private DocumentiModel model;

        // valori di default per il filtro   

        private readonly DateTime _tmpDtStartDefault;
        /// <summary>
        /// Computed once in the constructor; ResetDefaultValues and HasDefaultValues compare
        /// against these values, so a view left open past midnight keeps the earlier day as its
        /// default end.
        /// </summary>
        private readonly DateTime _tmpDtEndDefault;

        private DateTime _tmpDtStart;
        private DateTime _tmpDtEnd;

        /// <summary>
        /// The type flags stay false until the first ResetDefaultValues; after that the FltAziende
        /// and FltPrivati setters keep at least one of them true.
        /// </summary>
        private bool _fltTutti;
        private bool _fltAziende;
        private bool _fltPrivati;

        private bool _fltCliPerPag;

        // riferimento nascosto per la ricerca 
        // se non viene settato NON ha valori
        private int _fltIdCliente;

        public UCFatturatoCliViewModel()
        {
            // imposta tmpDtEndDefault al oggi  
            this._tmpDtEndDefault = DateTime.Today;
            // used AddMonths(-2) because the period has to be inclusive. 
            // used first of month because the period has to be inclusive
            DateTime aDateTime = this._tmpDtEndDefault.AddMonths(-2);
            // Example: if today is the 20th of a month, AddMonths(-2) lands on the 20th two months
            // earlier and the start becomes the 1st of that month. The range then covers two whole
            // months plus the current month up to today, and using the first of the month also
            // removes any day clamping done by AddMonths.
            this._tmpDtStartDefault = new DateTime(aDateTime.Year, aDateTime.Month, 1);

            // Models must exist before Init runs, since Init calls the customer model.
            this.InitModels();

            // init comands
            this.ClearSearchCommand = new DelegateCommand(o => this.ResetDefaultValues(), o => this.CanClearSearch);
            // Command availability comes from CanClearSearch, CanSearch and CanPrint, and the
            // setters below call the refresh methods when those values may have changed.
            this.SearchCommand = new DelegateCommand(o => this.FiltraRecord(), o => this.CanSearch);
            this.PrintCommand = new DelegateCommand(o => this.PrintRecords(), o => this.CanPrint);

            // Selecting a customer both stores it and reruns the search, while the second command
            // only clears the choice when the bound value becomes null.
            this.SelectionAnagraficaChangedCommand = new ActiveCommand(this.SelectionAnagraficaChanged);
            this.SelectionAnagraficaChangedCommand2 = new ActiveCommand(this.CheckAnagraficaValue);
            this.EnterKeyCommand = new ActiveCommand(this.EnterKeyOperation);
        }

        #region Public property

        public ActiveCommand SelectionAnagraficaChangedCommand { get; set; }
        public ActiveCommand SelectionAnagraficaChangedCommand2 { get; set; }
        public ActiveCommand EnterKeyCommand { get; set; }

        public bool FltAziende
        {
            get { return this._fltAziende; }
            set
            {
                // Snapshot taken before the change, so the commands are refreshed only when the
                // default state actually flips.
                Boolean b = HasDefaultValues;
                this._fltAziende = value;
                // there must be at least one type of documents selected
                if (!this._fltAziende && !this._fltPrivati)
                {
                    this._fltPrivati = true;
                    this.OnPropertyChanged("FltPrivati");
                }
                this.OnPropertyChanged("FltAziende");
                // CanClearSearch changed
                if (b != HasDefaultValues)
                {
                    RefreshDelegateCommand();
                    RefreshBaseDelegateCommands();
                }
            }
        }

        public bool FltPrivati
        {
            get { return this._fltPrivati; }
            set
            {
                Boolean b = HasDefaultValues;
                this._fltPrivati = value;
                // there must be at least one type of documents selected
                if (!this._fltPrivati && !this._fltAziende)
                {
                    // Mirror of the rule in FltAziende.
                    this._fltAziende = true;
                    this.OnPropertyChanged("FltAziende");
                }
                this.OnPropertyChanged("FltPrivati");
                // CanClearSearch changed
                if (b != HasDefaultValues)
                {
                    RefreshDelegateCommand();
                    RefreshBaseDelegateCommands();
                }
            }
        }

        public bool FltTutti
        {
            get { return this._fltTutti; }
            set
            {
                Boolean b = HasDefaultValues;
                this._fltTutti = value;
                this.OnPropertyChanged("FltTutti");
                // CanClearSearch changed
                if (b != HasDefaultValues)
                {
                    RefreshDelegateCommand();
                    RefreshBaseDelegateCommands();
                }
            }
        }

        public bool Flt1CliPerPag
        {
            get { return this._fltCliPerPag; }
            set
            {
                Boolean b = HasDefaultValues;
                this._fltCliPerPag = value;
                this.OnPropertyChanged("Flt1CliPerPag");
                // CanClearSearch changed
                if (b != HasDefaultValues) RefreshDelegateCommand();
            }
        }

        public DateTime TmpDtStart
        {
            get { return this._tmpDtStart; }
            set
            {
                // CanSearch requires TmpDtStart not to exceed TmpDtEnd, so moving the start past
                // the end disables search and moving it back re-enables it.
                Boolean b = this.CanSearch;
                this._tmpDtStart = value;
                this.OnPropertyChanged("TmpDtStart");
                // can search changed
                if (b != this.CanSearch) RefreshDelegateCommand();
            }
        }

        public DateTime TmpDtEnd
        {
            get { return this._tmpDtEnd; }
            set
            {
                Boolean b = this.CanSearch;
                this._tmpDtEnd = value;
                this.OnPropertyChanged("TmpDtEnd");
                // can search changed
                if (b != this.CanSearch) RefreshDelegateCommand();
            }
        }

        private List<DocumentoEmesso> pbListaGrid;
        public List<DocumentoEmesso> PbListaGrid
        {
            get { return this.pbListaGrid; }
            set
            {
                this.pbListaGrid = value;
                this.OnPropertyChanged("PbListaGrid");
            }
        }
        #endregion

        // anagrafiche
        private AnagraficaModel _anagraficheModel;
        private List<Anagrafica> bdAnagraficheList;

        public List<Anagrafica> BdAnagraficheList
        {
            get { return this.bdAnagraficheList; }
            set
            {
                this.bdAnagraficheList = value;
                this.OnPropertyChanged("BdAnagraficheList");
                // refresh commands
                this.RefreshBaseDelegateCommands();
            }
        }

        private Anagrafica bdAnagrScelta;
        public Anagrafica BdAnagrScelta
        {
            get { return this.bdAnagrScelta; }
            set
            {
                this.bdAnagrScelta = value;
                this.OnPropertyChanged("BdAnagrScelta");
                // refresh commands
                this.RefreshBaseDelegateCommands();
            }
        }

        public delegate void HandlerAnagraficheClientiComplete(AnagraficheEventArgs ae);

        private string fltCliSel;
        public string FltCliSel
        {
            get { return this.fltCliSel; }
            set
            {
                this.fltCliSel = value;
                this.OnPropertyChanged("FltCliSel");
                // refresh commands
                this.RefreshBaseDelegateCommands();
            }
        }

        // tipo cliente
        private TipiAnagrModel _tipiAnagrModel;
        private List<TipologiaAnagraf> bdModalitaSelectList;

        public List<TipologiaAnagraf> BdModalitaSelectList
        {
            get { return this.bdModalitaSelectList; }
            set
            {
                // The incoming list is not stored as is. A new list starts with an entry of
                // IdTipoAn -1 and the localized label for all customer types, then receives the
                // given types, so that first entry can stand for no type filter.
                this.bdModalitaSelectList = new List<TipologiaAnagraf>();
                this.bdModalitaSelectList.Add(new TipologiaAnagraf
                {
                    IdTipoAn = -1,
                    TipiAnDesc = LocRM.GetString("PrintTuttiTipiCli")
                });
                this.bdModalitaSelectList.AddRange(value);
                // Selecting that -1 entry goes through the BdModalitaSelectSel setter, which
                // starts a search.
                this.BdModalitaSelectSel = bdModalitaSelectList.Where(t => t.IdTipoAn == -1).FirstOrDefault();
                this.OnPropertyChanged("BdModalitaSelectList");
                // refresh commands
                this.RefreshBaseDelegateCommands();
            }
        }

        private TipologiaAnagraf bdModalitaSelectSel;
        public TipologiaAnagraf BdModalitaSelectSel
        {
            get { return this.bdModalitaSelectSel; }
            set
            {
                this.bdModalitaSelectSel = value;
                this.OnPropertyChanged("BdModalitaSelectSel");
                // refresh commands
                this.RefreshDelegateCommand();
                // Every selection change reloads from the service, because the type filter is
                // applied only when the result arrives in OnGetFatturatoClienteCompleted.
                FiltraRecord();
            }
        }

        public void CheckAnagraficaValue(Object param)
        {
            // A null value from the view clears the chosen customer without rerunning the search.
            if (param == null)
            {
                this.BdAnagrScelta = null;
            }
        }

        public void SelectionAnagraficaChanged(Object param)
        {
            if (param != null)
            {
                // The cast gives null for any other object type, which then counts as no customer
                // chosen.
                this.BdAnagrScelta = param as Anagrafica;
                FiltraRecord();
            }
        }

        private void EnterKeyOperation(Object param)
        {
            ExtendedCommandParameter ecp = param as ExtendedCommandParameter;
            if (ecp != null)
            {
                try
                {
                    // Only the Return key triggers the search, and only when CanSearch allows it;
                    // other keys and non-key events are ignored, and errors are traced instead of
                    // propagated.
                    KeyEventArgs kea = ecp.EventArgs as KeyEventArgs;
                    if (kea != null && kea.Key == Key.Return && this.CanSearch)
                    {
                        FiltraRecord();
                    }
                }
                catch (Exception ex)
                {
                    Session.Instance.GoLog.Trace(this, ex);
                }
            }
        }

        /// <summary>
        /// Each assignment goes through its setter, so notifications and command refreshes fire one
        /// by one before the final search; with FltTutti true, FiltraRecord sends no customer id.
        /// </summary>
        public void ResetDefaultValues()
        {
            this.TmpDtStart = this._tmpDtStartDefault;
            this.TmpDtEnd = this._tmpDtEndDefault;
            this.FltTutti = true;
            this.FltAziende = true;
            this.FltPrivati = true;
            this.FltCliSel = string.Empty;
            this.BdAnagrScelta = null;

            FiltraRecord();
        }

        public void FiltraRecord()
        {
            IsBusy = true;

            this._fltIdCliente = 0;
            // 0 is sent when FltTutti is set or no customer is chosen; the selected customer's Id
            // is used only when FltTutti is cleared and a customer is selected.
            if (!this.FltTutti && this.BdAnagrScelta != null)
            {
                this._fltIdCliente = this.BdAnagrScelta.Id;
            }

            // The call returns at once, and IsBusy stays true until OnGetFatturatoClienteCompleted
            // clears it.
            this.model.GetFatturatoClienteAsync(this._tmpDtStart, this._tmpDtEnd, this._fltIdCliente);
        }

        public void PrintRecords()
        {
            if (this.pbListaGrid != null)
            {
                // Opens the print control with the current rows, the date range and the
                // one-customer-per-page flag under the named keys; nothing happens before a first
                // result has arrived.
                this.InstanceIUserControlByClassNameWithParam(typeof(UCPrintReport).FullName,
                    new Dictionary<String, Object> {
                        { "reportIenumerable",  this.pbListaGrid }
                        , {"Rpt_DataDa", this.TmpDtStart }
                        , {"Rpt_DataAL", this.TmpDtEnd }
                        , {"Rpt_OneCustPerPage", this.Flt1CliPerPag}
                    },
                    ViewModelState.None, ViewModelState.Filtered,
                    ReportEnum.FatturatoPerCliente);
            }
        }

        #region abstracts methods implementations
        protected override void RefreshViewModelCommandsConditioned()
        {
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
        }

        #region model
        public override void InitModels()
        {
            this.model = new DocumentiModel();
            this.model.OnGetFatturatoClienteCompleted += this.OnGetFatturatoClienteCompleted;

            this._anagraficheModel = new AnagraficaModel();
            this._anagraficheModel.OnGetElencoClientiCompleted += this._anagraficheModel_OnGetAnagraficheClientiCompleted;

            this._tipiAnagrModel = new TipiAnagrModel();
            this._tipiAnagrModel.OnGetElencoCompleted += this._tipiAnagrModel_OnGetElencoCompleted;

            // Registers the three models with the base view model after the event subscriptions
            // above.
            this.AddBaseModel(this.model);
            this.AddBaseModel(this._anagraficheModel);
            this.AddBaseModel(this._tipiAnagrModel);

            base.InitModels();
        }

        public override void Init()
        {
            // Busy stays set through the customer and type loads until the first search result
            // clears it.
            this.IsBusy = true;

            this._anagraficheModel.GetAnagraficheClientiAsync();
        }

        private void _anagraficheModel_OnGetAnagraficheClientiCompleted(object sender, AnagraficheEventArgs ae)
        {
            // The customer list event is marshalled to the view's dispatcher at Send priority
            // before the bound list is set.
            Dispatcher.BeginInvoke(new HandlerAnagraficheClientiComplete(OnGetAnagraficheClientiComplete),
                            DispatcherPriority.Send, new object[] { ae });
        }

        private void OnGetAnagraficheClientiComplete(AnagraficheEventArgs ae)
        {
            this.BdAnagraficheList = ae.Elenco;
            // Customer types are requested only after customers are loaded, chaining the start-up
            // loads.
            this._tipiAnagrModel.GetElencoAsync(null);
        }

        private void _tipiAnagrModel_OnGetElencoCompleted(object sender, TipiAnagrEventArgs pe)
        {
            this.BdModalitaSelectList = pe.Elenco;
            // Setting the list selects the -1 entry and starts one search; the reset then starts
            // another with the default filters.
            this.ResetDefaultValues();
        }

        private void OnGetFatturatoClienteCompleted(object sender, FatturatoClienteEventArgs pe)
        {
            // Example: with a type of IdTipoAn 2 selected, only documents whose vehicle has a
            // customer with IdTipo 2 are kept, and documents with no vehicle or no customer are
            // dropped. With -1 or no selection, the whole result is shown.
            if (this.bdModalitaSelectSel != null && this.bdModalitaSelectSel.IdTipoAn != -1)
            {
                PbListaGrid = pe.Elenco.Where(a => a.Veicolo != null &&
                    a.Veicolo.Cliente != null &&
                    a.Veicolo.Cliente.IdTipo == this.bdModalitaSelectSel.IdTipoAn).ToList();
            }
            else
            {
                PbListaGrid = pe.Elenco;
            }
            IsBusy = false;
        }

        public override void DestroyModels()
        {
            // Unsubscribes the document and customer handlers added in InitModels before the base
            // class tears down the models.
            this.model.OnGetFatturatoClienteCompleted -= this.OnGetFatturatoClienteCompleted;
            this._anagraficheModel.OnGetElencoClientiCompleted -= this._anagraficheModel_OnGetAnagraficheClientiCompleted;
            base.DestroyModels();
        }
        #endregion

        public override string GetLabel()
        {
            return LocRM.GetString("UCFatturatoCli");
        }

        public override void SetLabelNavBar()
        {
            this.LabelNavBar = LocRM.GetString("UCFatturatoCli");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        #endregion

        #region can

        public Boolean CanPrint
        {
            // Printing needs a loaded result and no search in progress.
            get { return !IsBusy && this.pbListaGrid != null; }
        }

        public override bool CanSave
        {
            get
            {
                return false;
            }
        }

        public Boolean CanSearch
        {
            // The type clause fails only when FltTutti is set and both FltPrivati and FltAziende
            // are false; after ResetDefaultValues the setters keep one of them true, so date order
            // and the busy flag decide the rest.
            get { return !IsBusy && TmpDtStart <= TmpDtEnd && ((this.FltTutti && (this.FltPrivati || this.FltAziende)) || !this.FltTutti); }
        }

        public Boolean CanClearSearch
        {
            get { return !IsBusy && !HasDefaultValues; }
        }

        private Boolean HasDefaultValues
        {
            get
            {
                // Default means the computed date range, no customer chosen or typed, and all
                // three flags true; Flt1CliPerPag and the customer-type selection are not part of
                // it.
                return TmpDtStart.Equals(this._tmpDtStartDefault) &&
                    TmpDtEnd.Equals(this._tmpDtEndDefault) &&
                    this.BdAnagrScelta == null &&
                    FltTutti && FltAziende && FltPrivati &&
                    string.IsNullOrEmpty(this.FltCliSel);
            }
        }
        #endregion
    }
}
