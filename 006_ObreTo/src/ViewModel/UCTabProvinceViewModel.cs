/*
 * Backs a tab that lists provinces in a filterable grid and edits one province at a time. The
 * constructor wires the model's list-loaded event. Init, when it is called, creates the grid's
 * QueryController and starts an asynchronous load; the completion handler fills ProvinceList and
 * clears IsBusy. ProvSigla and ProvDescr write into recToEdit, a working copy kept apart from the
 * grid rows. SaveRecord inserts when recordInCorso is null and updates otherwise, then patches
 * ProvinceList in place. Close and DestroyModels detach the handlers that the property setter and
 * InitModels attached.
 */
using Mivora.Common.CommonObject;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using DataGridFilterLibrary.Querying;
using Mivora.Common.CommonObject;


namespace ObreTo.ViewModel
{
    public class UCTabProvinceViewModel : UserControlTabAbstractViewModel
    {
        #region Costanti, Enum, Istanze

        //codice di questo modulo
        public const string MODULE_CODE = "mnuProvince";

        /// <summary>
        /// Grid row currently being edited; null means SaveRecord will insert a new record instead
        /// of updating.
        /// </summary>
        private Provincia recordInCorso;

        private ObservableCollection<Provincia> pbListaGrid;

        /// <summary>
        /// Created in InitModels, whose completion event is the only path that fills ProvinceList.
        /// </summary>
        private ProvincieModel model = null;
        #endregion


        #region QueryController per DataGrid filtrabile

        private QueryController queryControllerProv;

        /// <summary>
        /// The setter moves the FilteringFinished subscription from the old controller to the new
        /// one, so a replaced controller stops calling BaseFilteringFinished; a null on either side
        /// is skipped.
        /// </summary>
        public QueryController QueryControllerProv
        {
            get { return queryControllerProv; }
            set
            {
                if (queryControllerProv != null) queryControllerProv.FilteringFinished -= new EventHandler<EventArgs>(BaseFilteringFinished);
                queryControllerProv = value;
                if (queryControllerProv != null) queryControllerProv.FilteringFinished += new EventHandler<EventArgs>(BaseFilteringFinished);
                OnPropertyChanged("QueryControllerProv");
            }
        }

        /// <summary>
        /// Comando invocato alla chiusura. Qua svuoto tutte le collection
        /// </summary>
        public override void Close()
        {
            // A new delegate over the same method compares equal, so this removes the subscription
            // made in the setter before the controller is disposed.
            if (queryControllerProv != null)
            {
                queryControllerProv.FilteringFinished -= new EventHandler<EventArgs>(BaseFilteringFinished);
                queryControllerProv.Dispose();
            }
            base.Close();
        }
        #endregion


        #region Proprietà

        /// <summary>
        /// Sigla automobilistica della provincia
        /// </summary>
        public string ProvSigla
        {
            get
            {
                // The working copy is created on demand, so bindings that read before any reset
                // still get a value.
                if (recToEdit == null) recToEdit = new Provincia();
                return recToEdit.Sigla;
            }
            set
            {
                if (recToEdit == null) recToEdit = new Provincia();
                // Validity is captured before the change, so commands are refreshed only when
                // IsOkProvincia flips; e.g. with a description already filled, setting the code
                // from "" to "MI" turns it from false to true.
                bool okPrima;
                okPrima = IsOkProvincia;
                recToEdit.Sigla = value;
                OnPropertyChanged("ProvSigla");
                if (okPrima != IsOkProvincia) RefreshDelegateCommand();
            }
        }

        
        /// <summary>
        /// Descrizione del Provincia
        /// </summary>
        public string ProvDescr
        {
            get {
                if (recToEdit == null) recToEdit = new Provincia();
                return recToEdit.Descrizione; }
            // Same pattern as ProvSigla: commands refresh only when this change flips
            // IsOkProvincia.
            set {
                if (recToEdit == null) recToEdit = new Provincia(); 
                bool okPrima;
                okPrima = IsOkProvincia;
                recToEdit.Descrizione = value;
                OnPropertyChanged("ProvDescr");
                if (okPrima != IsOkProvincia) RefreshDelegateCommand();
            }
        }

        /// <summary>
        /// Separate from every grid row, so typing leaves the grid untouched until SaveRecord
        /// copies the values across.
        /// </summary>
        private Provincia recToEdit = new Provincia();

        /// <summary>
        /// riferimento ai dati da editare
        /// </summary>
        private Provincia pbRecScelto;
        /// <summary>
        /// Also pushes the selection into the base SelectedItemInGrid.
        /// </summary>
        public Provincia ProvinciaScelta
        {
            get { return pbRecScelto; }
            set
            {
                pbRecScelto = value;
                SelectedItemInGrid = value;
                OnPropertyChanged("ProvinciaScelta");
            }
        }

        /// <summary>
        /// Proprietà per caricare i dati
        /// </summary>
        public ObservableCollection<Provincia> ProvinceList
        {
            get
            {
                return pbListaGrid;
            }
            set
            {
                pbListaGrid = value;
                OnPropertyChanged("ProvinceList");
            }
        }
        #endregion
        #region Costruttori
        /// <summary>
        /// The model is created and subscribed before SvuotaCampi resets the edit fields and the
        /// commands are built.
        /// </summary>
        public UCTabProvinceViewModel()
            : base()
        {
            InitModels();
            SvuotaCampi();
            InitDelegateCommand();
        }
        #endregion
        #region Metodi d'inizializzazione

        public override void InitModels()
        {
            // AddBaseModel registers the model with the base class after the handler is attached.
            model = new ProvincieModel();
            model.OnGetElencoCompleted += new ProvincieModel.ProvinceEventHandler(model_OnGetElencoCompleted);
            AddBaseModel(model);
            base.InitModels();
        }

        /// <summary>
        /// inizializzazioni delle variabili
        /// </summary>
        public override void Init()
        {
            // Assigned through the property so that the FilteringFinished handler is attached;
            // IsBusy stays true until model_OnGetElencoCompleted runs.
            QueryControllerProv = new QueryController();

            IsBusy = true;

            model.GetElencoAsync("", "");
        }
        #endregion
        #region Gestione UC'backOffice

        /// <summary>
        /// Closes with no parameters, so no selection is handed back.
        /// </summary>
        protected override void SelOperation()
        {
            CloseUserControl(null);
        }

        #endregion

        #region Caricamento ElencoProvince

        /// <summary>
        /// Completata ricerca lista Province.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="pe"></param>
        private void model_OnGetElencoCompleted(object sender, ProvincieEventArgs pe)
        {
            // A new collection replaces the grid source, and the property setter raises the
            // change.
            ProvinceList = new ObservableCollection<Provincia>(pe.Elenco);
            IsBusy = false;
        }
        #endregion
        public override void DestroyModels()
        {
            model.OnGetElencoCompleted -= new ProvincieModel.ProvinceEventHandler(model_OnGetElencoCompleted);
            base.DestroyModels();
        }
        #region Proprietà e Comandi dell'Interfaccia

        public override string GetLabel()
        {
            return GetLabel("UCTabProvince");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar("UCTabProvince");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        /// <summary>
        /// Svuota tutti i campi dell'Edit
        /// </summary>
        protected override void SvuotaCampi()
        {
            // Gives a fresh working copy with Id 0, clears the text through the setters, drops
            // both edit flags and the grid selection.
            recToEdit = null;
            recToEdit = new Provincia { Id = 0 };
            ProvSigla = "";
            ProvDescr = "";

            seEditRecord = false;
            seNewRecord = false;

            OnPropertyChanged("OkEditCodice");
            OnPropertyChanged("OkEditCampi");
            OnPropertyChanged("CanUndo");

            recordInCorso = null;
            ProvinciaScelta = null;
        }

        #endregion

        #region Gestione Proprietà.CAN di *DelegateCommand*

        /// <summary>
        /// True se l'utente ha le abilitazioni per Modificare E se non e' in corso un edit di una Provincia corrente
        /// </summary>
        public override bool CanModify
        {
            get
            {
                // Also false while an edit is in progress, so a second edit cannot start over the
                // first.
                return base.CanModify && pbRecScelto != null && !seEditRecord;
            }
        }

        public override bool CanPrint
        {
            get
            {
                return false;
            }
        }

        bool IsOkProvincia
        {
            get
            {
                // Whitespace-only values such as "  " count as empty.
                return (!string.IsNullOrWhiteSpace(ProvSigla) && !string.IsNullOrWhiteSpace(ProvDescr));
            }
        }


        /// <summary>
        /// True se l'utente ha le abilitazioni per Salvare E se la riga e completa
        /// </summary>
        public override bool CanSave
        {
            get
            {
                // Looks only at IsBusy and completeness, not at base.CanSave.
                return !IsBusy && IsOkProvincia;
            }
        }

        public override bool CanSearch
        {
            get
            {
                return false;
            }
        }

        public override bool CanClearSearch
        {
            get
            {
                // Reads the field directly; Init assigns it.
                return queryControllerProv.FilteredCollection != null;
            }
        }

        #endregion
        #region Comandi di *DelegateCommand* eseguibili

        /// <summary>
        /// SvuotaCampi clears both flags first; only afterwards is seNewRecord set and the
        /// dependent properties raised again.
        /// </summary>
        public override void NewRecord()
        {
            SvuotaCampi();
            seEditRecord = false;
            seNewRecord = true;
            recordInCorso = null;

            OnPropertyChanged("OkEditCodice");
            OnPropertyChanged("OkEditCampi");
            OnPropertyChanged("CanUndo");
        }

        /// <summary>
        /// The working copy gets the row's Id but is a new object, so the grid row changes only on
        /// save; with no selection nothing happens.
        /// </summary>
        public override void EditRecord()
        {
            if (pbRecScelto != null)
            {
                recordInCorso = pbRecScelto;
                recToEdit = new Provincia { Id = recordInCorso.Id };
                ProvSigla = pbRecScelto.Sigla;
                ProvDescr = pbRecScelto.Descrizione;
                seEditRecord = true;
                seNewRecord = false;

                OnPropertyChanged("OkEditCodice");
                OnPropertyChanged("OkEditCampi");
                OnPropertyChanged("CanUndo");
            }
        }

        /// <summary>
        /// A model result above zero means success. For an insert, AddNew returns the new Id; e.g.
        /// 57 becomes recToEdit.Id and that same object is appended to the grid. SvuotaCampi then
        /// replaces recToEdit, so the grid row is not shared with later edits. An update copies the
        /// code and description onto the row with the same Id; if no row matches, the list stays as
        /// it is. A result of zero or below shows the mapped error text with "|" turned into line
        /// breaks and keeps the fields.
        /// </summary>
        public override void SaveRecord()
        {
            int iResult;
            Provincia riga;

            if (recordInCorso == null)
            {
                //Inserisco
                recToEdit.Id = 0;
                iResult = model.AddNew(recToEdit);
                if (iResult > 0)
                {
                    recToEdit.Id = iResult;
                    ProvinceList.Add(recToEdit);
                }
            }
            else
            {
                iResult = model.Update(recToEdit);
                if (iResult > 0)
                {
                    riga = ProvinceList.Where(Ricerca => Ricerca.Id == recToEdit.Id).FirstOrDefault();
                    if (riga != null)
                    {
                        riga.Sigla = recToEdit.Sigla;
                        riga.Descrizione = recToEdit.Descrizione;
                    }
                }
            }

            if (iResult > 0)
            {
                SvuotaCampi();

                if (seHaCercato)
                {
                    //Faccio una nuova ricerca per rimanere sincronizzato
                    FiltraRecord();
                }
            }
            else
            {
                //Errore
                this.ShowMessage(
                        LocRM.GetString(Utils.GetErrorMessage(iResult)).Replace("|", Environment.NewLine),
                        MessageBoxButton.OK, MessageBoxImage.Hand
                        );
            }
        }

        public override void ClearFilter()
        {
            QueryControllerProv.ClearFilter();
        }


        public override void FiltraRecord()
        {
            //Empty
        }

        public override void DeleteRecord()
        {
            // The target is the selected row unless an edit is under way with recordInCorso
            // already set.
            if ((recordInCorso == null || !seEditRecord) && ProvinciaScelta != null) recordInCorso = ProvinciaScelta;
            try
            {
                // Deletion runs only in the confirmation callback on Yes. A negative result shows
                // an error; zero or above counts as success.
                DialogService.Show(
                                    LocRM.GetString("Elimina"),
                                    LocRM.GetString("ERR_UC_CONFIRM_DELETE"),
                                    MessageBoxButton.YesNo, MessageBoxImage.Question,
                                    result =>
                                    {
                                        if (result.Equals(MessageBoxResult.Yes))
                                        {
                                            int iResult;
                                            iResult = model.DeleteRecord(recordInCorso.Id);

                                            if (iResult < 0) this.ShowMessage(
                                                                        LocRM.GetString(Utils.GetErrorMessage(iResult)).Replace("|", Environment.NewLine),
                                                                        MessageBoxButton.OK, MessageBoxImage.Hand
                                                                        );
                                            else
                                            {
                                                // Removed by reference; recordInCorso holds the
                                                // object taken from the list.
                                                ProvinceList.Remove(recordInCorso);
                                                SvuotaCampi();

                                                if (seHaCercato)
                                                {
                                                    //Faccio una nuova ricerca per rimanere sincronizzato
                                                    FiltraRecord();
                                                }
                                            }
                                        }
                                    });
            }
            catch (Exception ex)
            {
                // Exceptions raised within the try are logged and not rethrown.
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        public override void PrintRecords()
        {
        }
        #endregion
    }
}
