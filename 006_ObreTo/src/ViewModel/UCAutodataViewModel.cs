/*
 * Shows the article, oil, generic and maintenance rows received as input arguments, lets the user
 * toggle which rows are selected, and hands the selection back to the caller on confirmation.
 * LoadDataFromInput sorts the incoming Articolo array into four observable collections and
 * pre-selects rows only when the view model is in the New state. The list of selected rows is kept
 * in step with each row's IsSelected flag through a PropertyChanged subscription on the current
 * row. On confirmation, SelOperation either closes at once or asks AutoDataModel for labour times.
 * The completion event is then marshalled to the Dispatcher, where the returned times are written
 * onto matching rows before the control closes.
 */
#region USING DIRECTIVES
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using Mivora.Common.CommonObject;
using DataGridFilterLibrary.Querying;
#endregion

namespace ObreTo.ViewModel
{
    public class UCAutodataViewModel : UserControlAbstractViewModel
    {
        #region VARIABILI
        public const string MODULE_CODE = "mnuTagliando";
        /// <summary>
        /// These keys are read from InputArguments in LoadDataFromInput. REF_DETTAGLI_SELECTED is
        /// the key under which ReturnListaArticoli hands the selected rows back to the caller.
        /// </summary>
        public const string REF_DATA = "autodata";
        public const string REF_VERSIONE = "versione";
        public const string REF_DETTAGLI_SELECTED = "selected";
        public const string REF_ISTRUCK = "truck";
        #endregion

        #region EVENTI
        /// <summary>
        /// Raised by QueryController_FilteringStarted each time the oils query controller reports
        /// FilteringFinished, with this view model as sender and empty arguments.
        /// </summary>
        public event EventHandler CancelEditingModeEvent;
        #endregion

        #region DELEGATE COMMANDS
        private DelegateCommand checkedCommand;
        /// <summary>
        /// CheckedOperation only makes the row current, so that a later IsSelected change on that
        /// row reaches updateArticoliSelezionati through the PropertyChanged subscription.
        /// </summary>
        public DelegateCommand CheckedCommand
        {
            get
            {
                return checkedCommand;
            }
            set
            {
                checkedCommand = value;
            }
        }
        private DelegateCommand doubleClickCommand;
        /// <summary>
        /// DoubleClickOperation makes the row current first and then flips IsSelected, so the
        /// toggle itself fires the subscribed handler and updates the selection list.
        /// </summary>
        public DelegateCommand DoubleClickCommand
        {
            get
            {
                return doubleClickCommand;
            }
            set
            {
                doubleClickCommand = value;
            }
        }
        #endregion

        #region MODELS
        /// <summary>
        /// GetTempi delivers its result only through OnEndGetTempiCompleted, which InitModels
        /// subscribes to and DestroyModels detaches.
        /// </summary>
        private AutoDataModel _autoDataModel;
        #endregion

        #region VARIABILI PRIVATE
        /// <summary>
        /// Taken from REF_VERSIONE. While it is null, SelOperation skips the labour-time request
        /// and closes straight away.
        /// </summary>
        Versione versioneSelected = null;

        /// <summary>
        /// Articoli is replaced as a whole at load time, while the other three collections are
        /// filled in place.
        /// </summary>
        ObservableCollection<DettaglioDocumentoDataGrid> articoli = new ObservableCollection<DettaglioDocumentoDataGrid>();
        ObservableCollection<DettaglioDocumentoDataGrid> olii = new ObservableCollection<DettaglioDocumentoDataGrid>();
        ObservableCollection<DettaglioDocumentoDataGrid> generici = new ObservableCollection<DettaglioDocumentoDataGrid>();
        ObservableCollection<DettaglioDocumentoDataGrid> maintenance = new ObservableCollection<DettaglioDocumentoDataGrid>();
        /// <summary>
        /// Set from REF_ISTRUCK and defaults to false when the key is absent.
        /// </summary>
        private bool includeAzCode = false;
        #endregion

        #region PROPRIETA'
        /// <summary>
        /// The subscription has to exist before SelOperation calls GetTempi, otherwise the result
        /// would never reach OkOperationThreadSafe and IsBusy would stay true.
        /// </summary>
        public override void InitModels()
        {
            this._autoDataModel = new AutoDataModel();
            this._autoDataModel.OnEndGetTempiCompleted += OnTempiDiSostituzioneValorizzati;

            AddBaseModel(this._autoDataModel);

            base.InitModels();
        }
        public override void DestroyModels()
        {
            this._autoDataModel.OnEndGetTempiCompleted -= OnTempiDiSostituzioneValorizzati;

            base.DestroyModels();
        }


        /// <summary>
        /// The getter reformats the semicolon-separated text. Each part is followed by a space, an
        /// odd index adds a newline and an even index that is not last adds "-". For example,
        /// "A;B;C" becomes "A -B ", a newline, then "C ".
        /// </summary>
        public string SpecificheOlioMotore
        {
            get
            {
                if (string.IsNullOrEmpty(specificheOlioMotore)) return string.Empty;
                else
                {
                    String[] specifiche = specificheOlioMotore.Split(';');
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < specifiche.Length; i++)
                    {
                        sb.Append(specifiche[i] + " ");
                        if (i % 2 == 1) sb.Append(Environment.NewLine);
                        else if (i < specifiche.Length - 1) sb.Append("-");
                    }
                    return sb.ToString();
                }
            }
            // IsEnabledOilTab is notified as well because it is derived from the same field.
            set
            {
                this.specificheOlioMotore = value;
                OnPropertyChanged("SpecificheOlioMotore");
                OnPropertyChanged("IsEnabledOilTab");
            }
        }
        string specificheOlioMotore;

        /// <summary>
        /// The getter builds its text from the quantity of the first row in olii, adding " litri".
        /// It returns an empty string when there are no oil rows.
        /// </summary>
        public string QtaOlioMotore
        {
            get
            {
                if (this.olii == null || this.olii.Count == 0) return string.Empty;
                else return this.olii[0].QtaArt.ToString() + " litri";
            }
            set
            {
                this.qtaOlioMotore = value;
                OnPropertyChanged("QtaOlioMotore");
                OnPropertyChanged("IsEnabledOilTab");
            }
        }
        string qtaOlioMotore;

        /// <summary>
        /// This is true only after LoadDataFromInput has set SpecificheOlioMotore from a non-empty
        /// Note on the item whose IdPar is marked as oil.
        /// </summary>
        public bool IsEnabledOilTab
        {
            get
            {
                return !string.IsNullOrEmpty(specificheOlioMotore);
            }
        }
        #endregion

        #region COSTRUTTORI
        /// <summary>
        /// The oils controller is hooked directly on the field rather than through
        /// SetQueryController. Both row commands are disabled while IsBusy is set, and SelCommand
        /// follows CanSel.
        /// </summary>
        public UCAutodataViewModel()
        {
            this.queryControllerOlii = new QueryController();
            if (this.queryControllerOlii != null) this.queryControllerOlii.FilteringFinished += this.QueryController_FilteringStarted;

            this.CheckedCommand = new DelegateCommand(this.CheckedOperation, o => !IsBusy);
            this.DoubleClickCommand = new DelegateCommand(this.DoubleClickOperation, o => !IsBusy);

            this.SelCommand = new DelegateCommand(o => SelOperation(), o => CanSel);

            InitModels();
        }
        #endregion

        #region METODI PROTECTED

        protected override void RefreshViewModelCommandsUnConditioned()
        {
        }
        protected override void RefreshViewModelCommandsConditioned()
        {
        }

        #endregion

        #region METODI PRIVATE
        private void CheckedOperation(Object o)
        {
            DettaglioDocumentoDataGrid item = o as DettaglioDocumentoDataGrid;
            if (item != null)
            {
                this.DettaglioSelezionato = item;
            }
        }
        private void DoubleClickOperation(Object o)
        {
            DettaglioDocumentoDataGrid item = o as DettaglioDocumentoDataGrid;
            if (item != null)
            {
                this.DettaglioSelezionato = item;
                this.DettaglioSelezionato.IsSelected = !this.DettaglioSelezionato.IsSelected;
            }
        }


        /// <summary>
        /// The setter moves the PropertyChanged subscription from the previous row to the new one.
        /// As a result, only IsSelected changes on the current row update dettagliSelezionati.
        /// </summary>
        protected DettaglioDocumentoDataGrid DettaglioSelezionato
        {
            get
            {
                return this.dettaglioSelezionato;
            }
            set
            {
                if (this.dettaglioSelezionato != null)
                {
                    this.dettaglioSelezionato.PropertyChanged -= dettaglioSelezionato_PropertyChanged;
                }
                this.dettaglioSelezionato = value;
                if (this.dettaglioSelezionato != null)
                {
                    this.dettaglioSelezionato.PropertyChanged += dettaglioSelezionato_PropertyChanged;
                }
            }
        }
        DettaglioDocumentoDataGrid dettaglioSelezionato = null;

        /// <summary>
        /// Property changes other than IsSelected are ignored.
        /// </summary>
        private void dettaglioSelezionato_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsSelected"))
            {
                updateArticoliSelezionati(this.dettaglioSelezionato);
            }
        }

        /// <summary>
        /// Adds or removes the row so the list holds each row at most once and matches its
        /// IsSelected flag. RefreshDelegateCommand runs even for a null row so that command states
        /// are re-evaluated.
        /// </summary>
        private void updateArticoliSelezionati(DettaglioDocumentoDataGrid _dettaglio)
        {
            if (_dettaglio != null)
            {
                if (_dettaglio.IsSelected)
                {
                    if (!this.dettagliSelezionati.Contains(_dettaglio))
                    {
                        this.dettagliSelezionati.Add(_dettaglio);
                    }
                }
                else
                {
                    if (this.dettagliSelezionati.Contains(_dettaglio))
                    {
                        this.dettagliSelezionati.Remove(_dettaglio);
                    }
                }
            }
            RefreshDelegateCommand();
        }

        /// <summary>
        /// Output is passed only when the caller is in the Wait state; in any other state the
        /// control closes with null output.
        /// </summary>
        private void ReturnListaArticoli()
        {
            Dictionary<String, Object> outputData = null;
            if (this.CallerState == ViewModelState.Wait)
            {
                outputData = new Dictionary<string, object>() { { REF_DETTAGLI_SELECTED, dettagliSelezionati } };
            }
            CloseUserControl(outputData);
        }
        /// <summary>
        /// This list is shared by LoadDataFromInput, updateArticoliSelezionati, SelOperation and
        /// OkOperationThreadSafe, and the same instance is returned to the caller.
        /// </summary>
        private List<DettaglioDocumentoDataGrid> dettagliSelezionati = new List<DettaglioDocumentoDataGrid>();

        /// <summary>
        /// Re-posts the completion to the Dispatcher at Send priority, forwarding sender and
        /// arguments unchanged, so that the row updates and the close run on the dispatcher's
        /// thread.
        /// </summary>
        private void OnTempiDiSostituzioneValorizzati(Object sender, EventArgs e)
        {
            Dispatcher.BeginInvoke(new EventHandler(OkOperationThreadSafe), System.Windows.Threading.DispatcherPriority.Send, new object[] { sender, e });
        }
        /// <summary>
        /// The sender is read as a map from numeric IdPar to a labour time. Any other sender, or an
        /// empty map, skips the update, but IsBusy is still cleared and the control still closes.
        /// For example, {123: 1.5} sets TempoManodopera to 1.5 on a row whose IdPar is "123", and
        /// ManodoperaQta goes through Double2DecimalConverter with 2.
        /// </summary>
        private void OkOperationThreadSafe(Object sender, EventArgs e)
        {
            Dictionary<Int32, Double> values = sender as Dictionary<Int32, Double>;
            if (values != null && values.Count > 0)
            {
                foreach (DettaglioDocumentoDataGrid dett in this.dettagliSelezionati.Where(a => a.ArticoloAssociato != null
                    && !String.IsNullOrEmpty(a.ArticoloAssociato.IdPar)
                    && a.ArticoloAssociato.CategoriaArt != null && !"9998".Equals(a.ArticoloAssociato.CategoriaArt.CatCodice) ))
                {
                    // IdPar is parsed with Convert.ToInt32, which throws on text that is not an
                    // integer.
                    if (values.ContainsKey(Convert.ToInt32(dett.ArticoloAssociato.IdPar)))
                    {
                        dett.ArticoloAssociato.TempoManodopera = values[Convert.ToInt32(dett.ArticoloAssociato.IdPar)];
                        dett.ManodoperaQta = Utils.Double2DecimalConverter(values[Convert.ToInt32(dett.ArticoloAssociato.IdPar)], 2);
                    }
                }
            }
            IsBusy = false;
            ReturnListaArticoli();
        }

        /// <summary>
        /// Labour times are requested only when a version is set and at least one selected row has
        /// an article with IdPar and a category other than the two excluded codes; otherwise the
        /// control closes immediately. IsBusy stays true until OkOperationThreadSafe clears it.
        /// </summary>
        private void SelOperation()
        {
            if (this.versioneSelected != null
                && this.dettagliSelezionati.Any(a => a.ArticoloAssociato != null
                    && !String.IsNullOrEmpty(a.ArticoloAssociato.IdPar)
                    && a.ArticoloAssociato.CategoriaArt != null && !"9998".Equals(a.ArticoloAssociato.CategoriaArt.CatCodice) && !"9997".Equals(a.ArticoloAssociato.CategoriaArt.CatCodice)))
            {
                IsBusy = true;
                IEnumerable<String> l = this.dettagliSelezionati.Where(a => a.ArticoloAssociato != null
                    && !String.IsNullOrEmpty(a.ArticoloAssociato.IdPar)
                    && a.ArticoloAssociato.CategoriaArt != null && !"9998".Equals(a.ArticoloAssociato.CategoriaArt.CatCodice) && !"9997".Equals(a.ArticoloAssociato.CategoriaArt.CatCodice))
                    .Select(b => b.ArticoloAssociato.IdPar);

                // ToArray takes a snapshot of the filtered IDs before the call, so selection
                // changes made afterwards do not alter the request.
                String[] _idArticoli = l.ToArray();

                this._autoDataModel.GetTempi(this.versioneSelected, _idArticoli);
            } else
            {
                ReturnListaArticoli();
            }
        }

        #endregion

        /// <summary>
        /// The oils query controller is detached and disposed before the base close runs.
        /// </summary>
        public override void Close()
        {
            disposeQueryController(this.queryControllerOlii);
            base.Close();
        }


        protected override void LoadDataFromInput()
        {
            this.includeAzCode = InputArguments.ContainsKey(REF_ISTRUCK) ? (bool)InputArguments[REF_ISTRUCK] : false;

            // Only in the New state are rows pre-selected and added to dettagliSelezionati.
            bool isNewState = (this.State == ViewModelState.New);
            if (InputArguments.ContainsKey(REF_VERSIONE))
            {
                versioneSelected = (Versione)InputArguments[REF_VERSIONE];
            }
            if (InputArguments.ContainsKey(REF_DATA))
            {
                // Items are sorted by IdPar, then by the boolean group flag descending, so for
                // equal IdPar the flagged items come first. That order decides which duplicate
                // Codice is kept and which row of an IdPar is pre-selected.
                IEnumerable<Articolo> value = ((Articolo[])InputArguments[REF_DATA]).OrderBy(a => a.IdPar).ThenByDescending(b=>b.IsMivoraGroup);
                List<DettaglioDocumentoDataGrid> val = new List<DettaglioDocumentoDataGrid>();
                List<String> articoliAggiunti = new List<string>();
                foreach (Articolo item in value)
                {
                    DettaglioDocumentoDataGrid dett=null;
                    // Maintenance rows carry no ArticoloAssociato and have quantity 1, so the
                    // filters in SelOperation never send them to GetTempi.
                    if ("maintenanceActivity".Equals(item.CategoriaDescrizione))
                    {
                        dett = new DettaglioDocumentoDataGrid()
                        {
                            DescArt = item.Descrizione,
                            ManodoperaQta = Utils.Double2DecimalConverter(item.TempoManodopera, 2),
                            QtaArt = 1,
                            TipoRiga = Convert.ToByte(DettaglioDocumentoDataGrid.TipoDettaglioDocumento.Maintenance),
                            IsSelected = isNewState,
                        };
                        this.maintenance.Add(dett);
                        if(isNewState) this.dettagliSelezionati.Add(dett);
                    }
                    else
                    {
                        // Items without IdPar are skipped. The item whose IdPar is marked as oil
                        // only supplies the spec text and produces no row.
                        if(String.IsNullOrEmpty(item.IdPar)) { continue; }
                        else if ("9006".Equals(item.IdPar)) //Olio
                        {
                            this.SpecificheOlioMotore = item.Note;
                        }
                        else
                        {
                            dett = new DettaglioDocumentoDataGrid()
                            {
                                DescArt = item.Descrizione,
                                ArticoloAssociato = item,
                                ManodoperaQta = Utils.Double2DecimalConverter(item.TempoManodopera, 2),
                                PrezArt = Utils.Double2DecimalConverter(item.Prezzo / (item.CoefficienteConversione > 0 ? item.CoefficienteConversione : 1), 2),
                                QtaArt = Utils.Double2DecimalConverter(item.Qnt, 2),
                                TipoRiga = Convert.ToByte(DettaglioDocumentoDataGrid.TipoDettaglioDocumento.Articolo),
                                IncludeAzCodeInCodice = this.IsTruckProfile
                            };

                            // Rows whose Codice is empty go to generici without deduplication.
                            if (String.IsNullOrEmpty(dett.Codice))
                            {
                                dett.IsSelected = isNewState;
                                this.generici.Add(dett);
                                if (isNewState) this.dettagliSelezionati.Add(dett);
                            }
                            else
                            {
                                // A row is dropped when its Codice was already taken by an earlier
                                // row in olii or val, or when its rounded price is 0.
                                if (articoliAggiunti.Contains(dett.Codice) || dett.PrezArt == 0) { continue; }
                                articoliAggiunti.Add(dett.Codice);

                                // Rows in the category marked as oil are never pre-selected.
                                if (item.CategoriaArt != null && "9997".Equals(item.CategoriaArt.CatCodice)) //Olii
                                {
                                    olii.Add(dett);
                                }
                                else
                                {
                                    // Only the first row for a given IdPar is pre-selected. For
                                    // example, two items with IdPar "10" and codes X then Y leave
                                    // X selected and Y unselected.
                                    dett.IsSelected = isNewState && !val.Any(a => a.ArticoloAssociato != null && item.IdPar.Equals(a.ArticoloAssociato.IdPar));
                                    val.Add(dett);
                                    if (dett.IsSelected)
                                    {
                                        this.dettagliSelezionati.Add(dett);
                                    }
                                }
                            }
                        }
                    }
                }

                // When val is empty, articoli keeps its previous collection. Notifications are
                // then raised for all four collections.
                if (val.Count > 0) this.articoli = new ObservableCollection<DettaglioDocumentoDataGrid>(val.OrderBy(a => a.ArticoloAssociato.IdPar));
                OnPropertyChanged("Maintenance");
                OnPropertyChanged("Olii");
                OnPropertyChanged("Articoli");
                OnPropertyChanged("Generici");
            }

            Init();
        }

        public override void Init()
        {
        }

        /// <summary>
        /// Returns false when the user has neither write nor update rights or a request is pending;
        /// otherwise the result comes from the validator.
        /// </summary>
        public bool CanSel
        {
            get
            {
                if ((!UserCanWrite && !UserCanUpdate) || this.IsBusy)
                {
                    return false;
                }
                else
                {
                    return this.Validator.IsValid;
                }
            }
        }


        private Int32 selectedTabIndex = 0;
        public Int32 SelectedTabIndex
        {
            get { return this.selectedTabIndex; }
            set
            {
                this.selectedTabIndex = value;
                OnPropertyChanged("SelectedTabIndex");
            }
        }

        #region QueryController - metodi

        QueryController queryControllerOlii;
        /// <summary>
        /// The setter goes through SetQueryController so that the filtering handler moves from the
        /// old controller to the new one.
        /// </summary>
        public QueryController QueryControllerOlii
        {
            get
            {
                return this.queryControllerOlii;
            }
            set
            {
                this.SetQueryController(ref this.queryControllerOlii, value);
                this.OnPropertyChanged("QueryControllerOlii");
            }
        }

        public ObservableCollection<DettaglioDocumentoDataGrid> Articoli
        {
            get
            {
                return this.articoli;
            }
            set
            {
                this.articoli = value;
                this.OnPropertyChanged("Articoli");
            }
        }

        public ObservableCollection<DettaglioDocumentoDataGrid> Olii
        {
            get
            {
                return this.olii;
            }
            set
            {
                this.olii = value;
                this.OnPropertyChanged("Olii");
            }
        }

        public ObservableCollection<DettaglioDocumentoDataGrid> Generici
        {
            get
            {
                return this.generici;
            }
            set
            {
                this.generici = value;
                this.OnPropertyChanged("Generici");
            }
        }

        public ObservableCollection<DettaglioDocumentoDataGrid> Maintenance
        {
            get
            {
                return this.maintenance;
            }
            set
            {
                this.maintenance = value;
                this.OnPropertyChanged("Maintenance");
            }
        }

        private void QueryController_FilteringStarted(Object sender, EventArgs e)
        {
            if (this.CancelEditingModeEvent != null)
            {
                this.CancelEditingModeEvent(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Takes the field by ref so the handler is detached from the old controller and attached
        /// to the new one, which means only one controller's FilteringFinished reaches it.
        /// </summary>
        private void SetQueryController(ref QueryController queryController, QueryController nuovoValore)
        {
            if (queryController != null) queryController.FilteringFinished -= this.QueryController_FilteringStarted;
            queryController = nuovoValore;
            if (queryController != null) queryController.FilteringFinished += this.QueryController_FilteringStarted;
        }

        /// <summary>
        /// A null controller is ignored. Otherwise the handler is detached before Dispose.
        /// </summary>
        private void disposeQueryController(QueryController queryController)
        {
            if (queryController != null)
            {
                queryController.FilteringFinished -= this.QueryController_FilteringStarted;
                queryController.Dispose();
            }
        }

        #endregion

        #region MODULO
        /// <summary>
        /// Both the label and the navigation bar text come from the same localized resource key.
        /// </summary>
        public override string GetLabel()
        {
            return LocRM.GetString("BtnTagliando");
        }
        public override void SetLabelNavBar()
        {
            this.LabelNavBar = LocRM.GetString("BtnTagliando");
        }
        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }
        #endregion

    }
}
