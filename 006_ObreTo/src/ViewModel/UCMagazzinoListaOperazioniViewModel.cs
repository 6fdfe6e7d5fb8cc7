/*
 * View model for the warehouse operations list. Init asks MagazzinoModel to load operations in a
 * date range, and the completion or error handler clears IsBusy. When a supplier id arrives as
 * input, the screen switches to selection mode. In that mode New, Edit, Delete and Print are
 * disabled, and the user ticks rows that SelOperation returns to the caller. Automatically
 * generated operations are hidden unless BdIncludiMovimentiAutomatici is set. A grid
 * QueryController can narrow what is printed.
 */
using DataGridFilterLibrary.Querying;
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using Mivora.Common.CommonObject;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace ObreTo.ViewModel
{
    public class UCMagazzinoListaOperazioniViewModel : UserControlAbstractViewModel
    {
        public ActiveCommand EnterKeyCommand { get; set; }
        public DelegateCommand SelectDettaglioCommand { get; set; }
        public const string MODULE_CODE = "mnuCaricScaric";

        public const string REF_LISTA_CARICHI_FORNITORE = "REF_LISTA_CARICHI_FORNITORE";
        public const string REF_FILTRO_FORNITORE = "REF_FILTRO_FORNITORE";
        private string filtroFornitoreDesc = "";
        /// <summary>
        /// Set only by LoadDataFromInput. A value above zero means supplier selection mode, and the
        /// value is also sent as the supplier filter of every load.
        /// </summary>
        private int filtroFornitoreId = 0;

        
        private MagazzinoModel _magazzinoModel;

        public UCMagazzinoListaOperazioniViewModel()
		{
			InitModels();

            // Date Range per la ricerca
            BdFromDate = new DateTime(DateTime.Today.Year, 1, 1);
            BdToDate = DateTime.Today;

            QueryControllerOperazioni = new QueryController();
            
            // The search and Enter key paths both call Init, and both are blocked while IsBusy is
            // true.
            SearchCommand = new DelegateCommand((o) => Init(), o => CanSearch);
            ClearSearchCommand = new DelegateCommand((o) => ClearFilter(), (o) => CanClearFilter);
            SelectDettaglioCommand = new DelegateCommand((o) => SelectDettaglio(), o => CanSelectDettaglio);

            NewCommand = new DelegateCommand((o) => NewOperation(), o => CanNew);
            SelCommand = new DelegateCommand((o) => SelOperation(), o => CanSel);
            EditCommand = new DelegateCommand((o) => EditOperation(), o => CanEdit);
            DeleteCommand = new DelegateCommand((o) => DeleteOperation(), o => CanDelete);
            PrintCommand = new DelegateCommand((o) => PrintOperation(), o => CanPrint);
            EnterKeyCommand = new ActiveCommand((param) => EnterKeyOperation(param));

            PrintModeMovimento = true;
            OnPropertyChanged("PrintModeMovimento");
		}

		protected override void RefreshViewModelCommandsConditioned()
		{
		}

		protected override void RefreshViewModelCommandsUnConditioned()
		{
		}

		public override void InitModels()
		{
			_magazzinoModel = new MagazzinoModel();
			// These handlers are removed again in DestroyModels. The completion handler is what
			// clears IsBusy after a successful load.
			_magazzinoModel.OnGetOperazioniMagazzinoWithDettaglioCompleted += new MagazzinoModel.OperazioneMagazzinoWithDettaglioEventHandler(_magazzinoModel_OnGetOperazioniMagazzinoWithDettaglioCompleted);
			_magazzinoModel.OnGetOperazioniMagazzinoWithDettaglioError += new EventHandler(_magazzinoModel_OnGetOperazioniMagazzinoWithDettaglioError);

			// Registers the model with the base class before the base initialisation runs.
			AddBaseModel(_magazzinoModel);

			base.InitModels();
		}

		private void _magazzinoModel_OnGetOperazioniMagazzinoWithDettaglioError(object sender, EventArgs e)
		{
			IsBusy = false;

            ShowMessage("Error in load magazzino!", MessageBoxButton.OK, MessageBoxImage.Hand);
		}

		private void _magazzinoModel_OnGetOperazioniMagazzinoWithDettaglioCompleted(object sender, OperazioneMagazzinoWithDettaglioEventArgs ae)
		{
            foreach (OperazioneMagazzinoWithDettaglio o in ae.Elenco)
            {
                // Resolves the operation's generation type through the resource manager. The
                // localized text is what the report shows.
                o.LocalizedTypeForReport = LocRM.GetString(o.GenerationType);
            }
            // Going through the property setter raises the change for BdOperazioniMagazzinoInShow,
            // so the grid shows the new rows.
            BdOperazioniMagazzino = new ObservableCollection<OperazioneMagazzinoWithDettaglio>(ae.Elenco);

            IsBusy = false;
		}

        private OperazioneMagazzinoWithDettaglio bdOperazioneMagazzinoSelected;
        public OperazioneMagazzinoWithDettaglio BdOperazioneMagazzinoSelected
        {
            get { return bdOperazioneMagazzinoSelected; }
            set 
            {
                Boolean prec = (bdOperazioneMagazzinoSelected != null);
                bdOperazioneMagazzinoSelected = value;
                OnPropertyChanged("BdOperazioneMagazzinoSelected");
                // Commands are refreshed only when the selection turns from null to a row or back.
                // Moving from one row to another row skips the refresh, because the commands
                // depend only on whether a row is selected.
                if (prec != (bdOperazioneMagazzinoSelected != null)) // Aggiorno i comandi se cambia il selected item
                    RefreshDelegateCommand();
            }
        }
        
        public DateTime BdFromDate { get; set; }
        public DateTime BdToDate { get; set; }

        private bool bdIncludiMovimentiAutomatici;
        public bool BdIncludiMovimentiAutomatici
        {
            get { return bdIncludiMovimentiAutomatici; }
            // Raises the change for BdOperazioniMagazzinoInShow instead of its own name, so the
            // grid refilters when the checkbox changes.
            set { bdIncludiMovimentiAutomatici = value; OnPropertyChanged("BdOperazioniMagazzinoInShow"); } // Aggiorna la combo a valle
        }
        
        private ObservableCollection<OperazioneMagazzinoWithDettaglio> bdOperazioniMagazzino;
		public ObservableCollection<OperazioneMagazzinoWithDettaglio> BdOperazioniMagazzino
		{
			get { return bdOperazioniMagazzino; }
			set { bdOperazioniMagazzino = value; OnPropertyChanged("BdOperazioniMagazzinoInShow"); }
		}

        public ObservableCollection<OperazioneMagazzinoWithDettaglio> BdOperazioniMagazzinoInShow
        {
            get 
            {
                // When automatic operations are included, the stored collection itself is
                // returned.
                if (BdIncludiMovimentiAutomatici)                    
                    return bdOperazioniMagazzino;
                else
                {
                    if (bdOperazioniMagazzino != null)
                        return new ObservableCollection<OperazioneMagazzinoWithDettaglio>(bdOperazioniMagazzino.Where(o => !o.IsGeneratedAuto));
                    else
                        return null;
                }
            }
        }

        private ObservableCollection<OperazioneMagazzinoWithDettaglio> dettagliSelezionati;
        public ObservableCollection<OperazioneMagazzinoWithDettaglio> DettagliSelezionati
        {
            get { return dettagliSelezionati; }
            set
            {
                dettagliSelezionati = value;
                OnPropertyChanged("DettagliSelezionati");
            }
        }

        private OperazioneMagazzinoWithDettaglio dettaglioSelezionato;
        protected OperazioneMagazzinoWithDettaglio DettaglioSelezionato
        {
            get { return dettaglioSelezionato; }
            // Moves the PropertyChanged subscription from the old item to the new one, so only the
            // most recently set item is watched.
            set
            {
                if (dettaglioSelezionato != null)
                {
                    dettaglioSelezionato.PropertyChanged -= dettaglioSelezionato_PropertyChanged;
                }
                dettaglioSelezionato = value;
                if (dettaglioSelezionato != null)
                {
                    dettaglioSelezionato.PropertyChanged += dettaglioSelezionato_PropertyChanged;
                }
            }
        }
        void dettaglioSelezionato_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to IsSelected update the ticked list; other property changes are
            // ignored.
            if (e.PropertyName.Equals("IsSelected"))
            {
                updateDettagliSelezionati(dettaglioSelezionato);
            }
        }

        /// <summary>
        /// Keeps DettagliSelezionati in step with the item's IsSelected flag. The collection is
        /// created on first use. A ticked item is added only if it is absent, and an unticked item
        /// is removed only if present, so the list never holds duplicates.
        /// </summary>
        private void updateDettagliSelezionati(OperazioneMagazzinoWithDettaglio _dettaglio)
        {
            if (_dettaglio != null)
            {
                if (DettagliSelezionati == null)
                {
                    DettagliSelezionati = new ObservableCollection<OperazioneMagazzinoWithDettaglio>();
                }
                if (_dettaglio.IsSelected)
                {
                    if (!DettagliSelezionati.Contains(_dettaglio))
                    {
                        DettagliSelezionati.Add(_dettaglio);
                    }
                }
                else
                {
                    if (DettagliSelezionati.Contains(_dettaglio))
                    {
                        DettagliSelezionati.Remove(_dettaglio);
                    }
                }
            }
            RefreshViewModelCommandsConditioned();
        }

        private void SelectDettaglio()
        {
            if (bdOperazioneMagazzinoSelected != null)
            {
                // The row becomes the watched item before it is toggled. If IsSelected raises
                // PropertyChanged, the toggle then reaches dettaglioSelezionato_PropertyChanged
                // and updates the ticked list.
                DettaglioSelezionato = bdOperazioneMagazzinoSelected;
                DettaglioSelezionato.IsSelected = !DettaglioSelezionato.IsSelected;
            }
        }

        private QueryController queryControllerOperazioni;
        public QueryController QueryControllerOperazioni
		{
			get { return queryControllerOperazioni; }
			set
			{
				// Detaches from the previous controller before attaching to the new one, so
				// BaseFilteringFinished is never attached to two controllers at once.
				if (queryControllerOperazioni != null) queryControllerOperazioni.FilteringFinished -= BaseFilteringFinished;
				queryControllerOperazioni = value;
				if (queryControllerOperazioni != null) queryControllerOperazioni.FilteringFinished += BaseFilteringFinished;
				OnPropertyChanged("QueryControllerOperazioni");
			}
		}

        private Boolean printModeMovimento;
        public bool PrintModeMovimento
        {
            get { return printModeMovimento; }
            set { printModeMovimento = value; }
        }

        private Boolean printModeArticolo;
        public bool PrintModeArticolo
        {
            get { return printModeArticolo; }
            set { printModeArticolo = value; }
        }

		public override void DestroyModels()
		{
			// Removing a new delegate with the same target and method detaches the handlers added
			// in InitModels.
			_magazzinoModel.OnGetOperazioniMagazzinoWithDettaglioCompleted -= new MagazzinoModel.OperazioneMagazzinoWithDettaglioEventHandler(_magazzinoModel_OnGetOperazioniMagazzinoWithDettaglioCompleted);
			_magazzinoModel.OnGetOperazioniMagazzinoWithDettaglioError -= new EventHandler(_magazzinoModel_OnGetOperazioniMagazzinoWithDettaglioError);

			base.DestroyModels();
		}

		public override void Init()
		{
			// IsBusy stays true until the asynchronous load reports completion or an error, or
			// until the call below throws synchronously.
			IsBusy = true;
			
			try
			{
                // The load is filtered by the date range and by filtroFornitoreId, which is 0 when
                // no supplier was passed in.
                _magazzinoModel.GetOperazioniMagazzinoWithDettaglioAsync(BdFromDate, BdToDate, this.filtroFornitoreId);
			}
			catch (Exception ex)
			{
				Session.Instance.GoLog.Trace(this, ex);
				this.IsBusy = false;
			}
		}

        protected override void LoadDataFromInput()
        {
            // Nothing is loaded here unless the caller supplied the supplier filter key. When it
            // is present, the filter is stored and a load starts at once.
            if (this.InputArguments.ContainsKey(REF_FILTRO_FORNITORE))
            {
                this.filtroFornitoreDesc = this.InputArguments[REF_FILTRO_FORNITORE] != null ? this.InputArguments[REF_FILTRO_FORNITORE].ToString() : "";
                this.filtroFornitoreId = this.InputArguments[REF_FILTRO_FORNITORE] != null ? (int)this.InputArguments[REF_FILTRO_FORNITORE] : 0;
                
                this.Init();
            }
        }

		public override string GetLabel()
		{
            return LocRM.GetString("ElMagazzino");
		}

		public override void SetLabelNavBar()
		{
            LabelNavBar = LocRM.GetString("ElMagazzino");
		}

		public override string GetModuleCode()
		{
			return MODULE_CODE;
		}

        public Boolean IsListaMovimCaricoFornitoreForDdt
        {
            get
            {
                // True means the screen was opened to pick supplier load operations. This flag
                // enables Sel and SelectDettaglio and disables New, Edit, Delete and Print.
                return this.filtroFornitoreId > 0;
            }
        }

		public override void Close()
		{
			if (queryControllerOperazioni != null)
			{
				// The controller is detached before it is disposed, and both happen before the
				// base close.
				queryControllerOperazioni.FilteringFinished -= BaseFilteringFinished;
				queryControllerOperazioni.Dispose();
			}

			base.Close();
		}

		private bool CanSearch
		{
			get
			{
				return !IsBusy;
			}
		}

		private void ClearFilter()
		{
            QueryControllerOperazioni.ClearFilter();
		}

		private bool CanClearFilter
		{
			get
			{
				// Allowed only after a grid filter has produced a filtered collection.
				return !IsBusy && QueryControllerOperazioni.FilteredCollection != null;
			}
		}

		public override bool CanDelete
		{
			get
			{
                // A delete needs the base permission and a selected row. The row must not be
                // automatically generated, and the screen must not be in supplier selection mode.
                return base.CanDelete && BdOperazioneMagazzinoSelected != null && !BdOperazioneMagazzinoSelected.IsGeneratedAuto && !this.IsListaMovimCaricoFornitoreForDdt;
			}
		}

		private void DeleteOperation()
		{
			try
			{
				// The delete runs inside the dialog callback, and only when the user answers Yes.
				this.DialogService.Show(LocRM.GetString("Elimina"), LocRM.GetString("ERR_UC_CONFIRM_DELETE"),
					MessageBoxButton.YesNo, MessageBoxImage.Question, (MessageBoxResult result) =>
					{
						try
						{
                            if (result.Equals(MessageBoxResult.Yes))
							{ 
								int errCode = _magazzinoModel.DeleteOperazioneMagazzino(BdOperazioneMagazzinoSelected.Id);

								// A negative code means failure. The message text found for the
								// code has each "|" turned into a line break.
								if (errCode < 0)
								{
									ShowMessage(LocRM.GetString(Utils.GetErrorMessage(errCode)).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Hand);
								}
								else
								{
                                    // Every row sharing the deleted Id is removed. The matches are
                                    // copied to a list first, so the collection is not changed
                                    // while it is being queried. The Id is read here, before the
                                    // selection is cleared below.
                                    List<OperazioneMagazzinoWithDettaglio> itemsToRemove = bdOperazioniMagazzino.Where(o => o.Id == BdOperazioneMagazzinoSelected.Id).ToList();
                                    foreach (OperazioneMagazzinoWithDettaglio op in itemsToRemove)
									{
										BdOperazioniMagazzino.Remove(op);
									}
                                    BdOperazioneMagazzinoSelected = null;

                                    // Removing items does not raise the change for
                                    // BdOperazioniMagazzinoInShow, so the filtered view is
                                    // refreshed here.
                                    OnPropertyChanged("BdOperazioniMagazzinoInShow");
								}
							}
						}
						catch (Exception ex)
						{
							Session.Instance.GoLog.Trace(this, ex);
						}
					});
			}
			catch (Exception ex)
			{
				Session.Instance.GoLog.Trace(this, ex);
			}
		}

        public override bool CanNew
        {
            get
            {
                return base.CanNew && !this.IsListaMovimCaricoFornitoreForDdt;
            }
        }

		public override bool CanEdit
		{
			get
			{
                // Editing checks the base CanRead permission, not an edit permission, plus the
                // same row conditions as delete.
                return base.CanRead && BdOperazioneMagazzinoSelected != null && !BdOperazioneMagazzinoSelected.IsGeneratedAuto && !this.IsListaMovimCaricoFornitoreForDdt;
			}
		}

        public bool CanSel
        {
            get
            {
                // Selection can be confirmed only in supplier mode and only once at least one row
                // is ticked.
                return this.IsListaMovimCaricoFornitoreForDdt && this.DettagliSelezionati != null && this.DettagliSelezionati.Count > 0;
            }
        }

        public bool CanSelectDettaglio
        {
            get
            {
                return this.BdOperazioniMagazzinoInShow != null && this.BdOperazioniMagazzinoInShow.Count > 0 && this.IsListaMovimCaricoFornitoreForDdt;
            }
        }

		private void EditOperation()
		{
			Dictionary<string, object> inArgs = new Dictionary<string, object>();
			// The detail screen receives the operation Id under "id_operazioneMagazzino". It opens
			// in the Selected state, and this list reloads when it comes back.
			inArgs.Add("id_operazioneMagazzino", BdOperazioneMagazzinoSelected.Id);
			InstanceIUserControlByClassNameWithParam(typeof(ObreTo.View.UCMagazzinoOperazione).FullName, inArgs, ViewModelState.Reload, ViewModelState.Selected);
		}

        private void SelOperation()
        {
            Dictionary<string, object> outArgs = new Dictionary<string, object>();
            // The ticked rows are copied to a list and passed back to the caller under
            // REF_LISTA_CARICHI_FORNITORE as this control closes.
            outArgs.Add(REF_LISTA_CARICHI_FORNITORE, this.DettagliSelezionati.ToList<OperazioneMagazzinoWithDettaglio>());
            CloseUserControl(outArgs);
        }

        private bool CanPrint
        {
            get
            {
                // Printing needs loaded data or a grid filter result, and is blocked in supplier
                // selection mode.
                return !IsBusy && (BdOperazioniMagazzino != null || QueryControllerOperazioni.FilteredCollection != null) && !this.IsListaMovimCaricoFornitoreForDdt;
            }
        }

        private void PrintOperation()
        {
            IEnumerable<OperazioneMagazzinoWithDettaglio> reportOperazioneMagazzino = BdOperazioniMagazzinoInShow.ToList();
            // An active grid filter takes precedence over the visible list. Each filtered item is
            // cast with "as", so an item of another type becomes null.
            if (QueryControllerOperazioni.FilteredCollection != null)
            {
                List<OperazioneMagazzinoWithDettaglio> list = QueryControllerOperazioni.FilteredCollection.Cast<Object>().Select(item => item as OperazioneMagazzinoWithDettaglio).ToList();
                reportOperazioneMagazzino = list;
            }
            ReportEnum reportEnum = ReportEnum.OperazioneMagazzinoPerMovimento;
            // The report is grouped by article when PrintModeArticolo is set, and by movement
            // otherwise.
            if (PrintModeArticolo)
                reportEnum = ReportEnum.OperazioneMagazzinoPerArticolo;

            Dictionary<string, object> inArgs = new Dictionary<string, object>();
            inArgs.Add("reportIenumerable", reportOperazioneMagazzino);
            inArgs.Add("Rpt_DataDa", this.BdFromDate);
            inArgs.Add("Rpt_DataAL", this.BdToDate);

            this.InstanceIUserControlByClassNameWithParam(typeof(ObreTo.View.UCPrintReport).FullName, inArgs, ViewModelState.None, ViewModelState.Filtered, reportEnum);
        }

		private void NewOperation()
		{
            InstanceIUserControlByClassNameWithParam(typeof(ObreTo.View.UCMagazzinoOperazione).FullName, new Dictionary<string, object>(), ViewModelState.Reload, ViewModelState.New);
		}

		private void EnterKeyOperation(object param)
		{
			var cmd = param as ExtendedCommandParameter;
			if (cmd != null)
			{
				try
				{
					var args = cmd.EventArgs as KeyEventArgs;
					// Only the Return key starts a search, and only while no load is running.
					if (args != null && args.Key == Key.Return  && CanSearch)
					{
						Init();
					}
				}
				catch (Exception ex)
				{
					Session.Instance.GoLog.Trace(this, ex);
				}
			}
		}
    }
}
