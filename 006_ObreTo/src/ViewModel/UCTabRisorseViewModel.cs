/*
 * Backs a tab that lists workshop resources in a filterable grid and edits one at a time:
 * description, availability, a type chosen from a two-item list, and a colour chosen from the
 * sorted schedule appointment category names. The constructor starts the asynchronous load right
 * away, and the completion handler fills PbListaGrid and clears IsBusy. Edit properties write into
 * recToEdit, a working copy apart from the grid rows. The chosen type is held separately in
 * editTipoOk and copied into the record only by SaveRecord. SelOperation hands the selected row
 * and the whole list back through CloseUserControl.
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
using DevComponents.WpfSchedule.Model;


namespace ObreTo.ViewModel
{
    public class UCTabRisorseViewModel : UserControlTabAbstractViewModel
    {
        #region Costanti, Enum, Istanze

        //codice di questo modulo
        public const string MODULE_CODE = "mnuRisorse";

        //riferimenti per i parametri
        public const string REF_RISORSA_SELECTED = "RisorsaSelected";
        /// <summary>
        /// Keys of the dictionary that SelOperation passes to CloseUserControl: one for the
        /// selected row and one for the full list.
        /// </summary>
        public const string REF_LIST_RISORSE_SELECTED = "RisorseListSelected";

        /// <summary>
        /// Grid row being edited; null makes SaveRecord insert instead of update.
        /// </summary>
        private RisorsaOfficina recordInCorso;
        /// <summary>
        /// Working copy bound to the edit fields; the getters create it when it is null.
        /// </summary>
        RisorsaOfficina recToEdit = null;

        private RisorseModel model = null;

        private ObservableCollection<RisorsaOfficina> pbListaGrid;

        //collection per ComboBox
        private List<string> cboEditColor;
        /// <summary>
        /// Filled in the constructor with type ids 0 and 1 and localized labels; EditRecord looks
        /// up the row's type here by IdTipoRis.
        /// </summary>
        private ObservableCollection<TipoRisOfficina> cboEditTipo;

        /// <summary>
        /// Not stored in recToEdit; SaveRecord copies its id and description into RisTipo and
        /// RisDescTipo.
        /// </summary>
        TipoRisOfficina editTipoOk;

        #endregion


        #region QueryController per DataGrid filtrabile

        private QueryController queryControllerRis;

        /// <summary>
        /// The setter moves the FilteringFinished subscription from the old controller to the new
        /// one; a null on either side is skipped.
        /// </summary>
        public QueryController QueryControllerRis
        {
            get { return queryControllerRis; }
            set
            {
                if (queryControllerRis != null) queryControllerRis.FilteringFinished -= new EventHandler<EventArgs>(BaseFilteringFinished);
                queryControllerRis = value;
                if (queryControllerRis != null) queryControllerRis.FilteringFinished += new EventHandler<EventArgs>(BaseFilteringFinished);
                OnPropertyChanged("QueryControllerRis");
            }
        }

        /// <summary>
        /// Comando invocato alla chiusura. Qua svuoto tutte le collection
        /// </summary>
        public override void Close()
        {
            // Removes the handler with an equal delegate before disposing the controller, then
            // lets the base close.
            if (queryControllerRis != null)
            {
                queryControllerRis.FilteringFinished -= new EventHandler<EventArgs>(BaseFilteringFinished);
                queryControllerRis.Dispose();
            }
            base.Close();
        }
        #endregion


        #region Proprietà

        /// <summary>
        /// Raises no change notification and no command refresh; the id does not take part in
        /// IsOkRisorsa.
        /// </summary>
        public int EditIdRec
        {
            get
            {
                if (recToEdit == null) recToEdit = new RisorsaOfficina();
                return recToEdit.IdRisorsa;
            }
            set
            {
                if (recToEdit == null) recToEdit = new RisorsaOfficina();
                recToEdit.IdRisorsa = value;
            }
        }

        public string EditDesc
        {
            get
            {
                if (recToEdit == null) recToEdit = new RisorsaOfficina();
                return recToEdit.RisDesc;
            }
            set
            {
                if (recToEdit == null) recToEdit = new RisorsaOfficina();
                bool okPrima;
                // Commands are refreshed only when this change flips IsOkRisorsa.
                okPrima = IsOkRisorsa;
                recToEdit.RisDesc = value;
                OnPropertyChanged("EditDesc");
                if (okPrima != IsOkRisorsa) RefreshDelegateCommand();
            }
        }

        public bool EditDispon
        {
            get
            {
                if (recToEdit == null) recToEdit = new RisorsaOfficina();
                return recToEdit.RisDisp;
            }
            set
            {
                // Availability is not part of IsOkRisorsa, so no command refresh is needed.
                if (recToEdit == null) recToEdit = new RisorsaOfficina();
                recToEdit.RisDisp = value;
                OnPropertyChanged("EditDispon");
            }
        }


        

        //ComboBox
        public ObservableCollection<TipoRisOfficina> CboEditTipo
        {
            get
            {
                return cboEditTipo;
            }
            set
            {
                cboEditTipo = value;
                OnPropertyChanged("CboEditTipo");
            }
        }

        public TipoRisOfficina EditTipoOk
        {
            get
            {
                return editTipoOk;
            }
            set
            {
                // A null type makes IsOkRisorsa false; commands refresh only when the validity
                // flips.
                bool okPrima;
                okPrima = IsOkRisorsa;
                editTipoOk = value;
                OnPropertyChanged("EditTipoOk");
                if (okPrima != IsOkRisorsa) RefreshDelegateCommand();
            }
        }


        public List<string> CboEditColor
        {
            get { return cboEditColor; }
            set
            {
                cboEditColor = value;
                OnPropertyChanged("CboEditColor");
            }
        }

        public string EditColorOk
        {
            get
            {
                if (recToEdit == null) recToEdit = new RisorsaOfficina();
                return recToEdit.RisColore;
            }
            set
            {
                if (recToEdit == null) recToEdit = new RisorsaOfficina();
                bool okPrima;
                // A blank colour makes the record incomplete; the refresh fires only on a change
                // in validity.
                okPrima = IsOkRisorsa;
                recToEdit.RisColore = value;
                OnPropertyChanged("EditColorOk");
                if (okPrima != IsOkRisorsa) RefreshDelegateCommand();
            }
        }



        /// <summary>
        /// riferimento ai dati da editare
        /// </summary>
        private RisorsaOfficina pbRecScelto;
        /// <summary>
        /// Also pushes the selection into the base SelectedItemInGrid, and SelOperation returns it.
        /// </summary>
        public RisorsaOfficina PbRecScelto
        {
            get { return pbRecScelto; }
            set
            {
                pbRecScelto = value;
                SelectedItemInGrid = value;
                OnPropertyChanged("PbRecScelto");
            }
        }

        /// <summary>
        /// Proprietà per caricare i dati
        /// </summary>
        public ObservableCollection<RisorsaOfficina> PbListaGrid
        {
            get
            {
                return pbListaGrid;
            }
            set
            {
                pbListaGrid = value;
                OnPropertyChanged("PbListaGrid");
            }
        }
        #endregion

        #region Costruttori
        /// <summary>
        /// IsBusy is raised and the load started before the combo lists exist; the completion
        /// handler touches only PbListaGrid and IsBusy. The arguments "" and -2 are passed as they
        /// stand. The colour names are sorted with the default string comparer, and then
        /// SvuotaCampi clears the edit fields.
        /// </summary>
        public UCTabRisorseViewModel()
            : base()
        {
            IsBusy = true;
            InitModels();

            model.GetElencoAsync("", -2);

            cboEditTipo = new ObservableCollection<TipoRisOfficina>() 
            {
                new TipoRisOfficina(0, LocRM.GetString("RisorsaComboItem1")),
                new TipoRisOfficina(1, LocRM.GetString("RisorsaComboItem2"))
            };

            cboEditColor = new List<string>() {
                    Appointment.CategoryYellow,
	                Appointment.CategoryRed,
	                Appointment.CategoryPurple,
	                Appointment.CategoryOrange,
	                Appointment.CategoryGreen,
	                Appointment.CategoryBlue
            };
            cboEditColor.Sort();

            SvuotaCampi();
            InitDelegateCommand();
        }
        #endregion
        #region Metodi d'inizializzazione

        public override void InitModels()
        {
            model = new RisorseModel();
            // The list-loaded handler must be attached before the constructor calls
            // GetElencoAsync, or the result would never reach the grid.
            model.OnGetElencoRisorseCompleted += new RisorseModel.RisorseOfficinaElencoEventHandler(model_OnGetElencoCompleted);
            AddBaseModel(model);
            base.InitModels();
        }

        #endregion
        #region Gestione UC'backOffice

        protected override void SelOperation()
        {
            // Either entry can be null: no selection, or a list not yet loaded.
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                {REF_RISORSA_SELECTED, PbRecScelto },
                {REF_LIST_RISORSE_SELECTED, PbListaGrid }
            };

            CloseUserControl(parameters);
        }

        #endregion

        #region Caricamento ElencoRisorse

        /// <summary>
        /// Completata ricerca lista risorse.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="pe"></param>
        private void model_OnGetElencoCompleted(object sender, RisorseOfficinaEventArgs pe)
        {
            // A new collection replaces the grid source, and the setter raises the change.
            PbListaGrid = new ObservableCollection<RisorsaOfficina>(pe.Elenco);
            IsBusy = false;
        }
        #endregion
        public override void DestroyModels()
        {
            // Detaches the handler attached in InitModels before the base tears down its models.
            model.OnGetElencoRisorseCompleted -= new RisorseModel.RisorseOfficinaElencoEventHandler(model_OnGetElencoCompleted);
            base.DestroyModels();
        }
        #region Proprietà e Comandi dell'Interfaccia

        public override string GetLabel()
        {
            return GetLabel("UCTabRisorse");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar("UCTabRisorse");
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
            // New working copy with id 0; availability defaults to true and the type to null, so
            // the record is incomplete until a type, colour and description are given. The flags,
            // the grid selection and recordInCorso are cleared.
            recToEdit = null;
            recToEdit = new RisorsaOfficina { IdRisorsa = 0 };

            EditDesc = "";
            EditColorOk = "";
            EditTipoOk = null;
            EditDispon = true;

            seEditRecord = false;
            seNewRecord = false;

            OnPropertyChanged("OkEditCodice");
            OnPropertyChanged("OkEditCampi");
            OnPropertyChanged("CanUndo");

            recordInCorso = null;
            PbRecScelto = null;
        }

        #endregion

        #region Gestione Proprietà.CAN di *DelegateCommand*
        public override bool CanDelete
        {
            get
            {
                // Deleting requires a selected row on top of the base rights.
                return base.CanDelete && pbRecScelto != null;
            }
        }

        /// <summary>
        /// True se l'utente ha le abilitazioni per Modificare E se e' selezionata una risorsa
        /// </summary>
        public override bool CanModify
        {
            get
            {
                // Editing requires a selected row on top of the base rights.
                return base.CanModify && pbRecScelto != null;
            }
        }

        public override bool CanPrint
        {
            get
            {
                return false;
            }
        }

        bool IsOkRisorsa
        {
            get
            {
                // All three are needed; e.g. a description "Ponte 1" with a colour but no type
                // still gives false.
                return (!string.IsNullOrWhiteSpace(EditDesc) && !string.IsNullOrWhiteSpace(EditColorOk) && EditTipoOk != null);
            }
        }

        /// <summary>
        /// True se l'utente ha le abilitazioni per Salvare E se la riga e completa
        /// </summary>
        public override bool CanSave
        {
            get
            {
                // Combines the base check with completeness.
                return base.CanSave && IsOkRisorsa;
            }
        }

        public override bool CanSearch
        {
            get
            {
                return false;
            }
        }

        #endregion
        #region Comandi di *DelegateCommand* eseguibili

        public override void NewRecord()
        {
            // SvuotaCampi already clears recordInCorso, so the following save is an insert.
            SvuotaCampi();
            seEditRecord = false;
            seNewRecord = true;

            OnPropertyChanged("OkEditCodice");
            OnPropertyChanged("OkEditCampi");
            OnPropertyChanged("CanUndo");
        }

        public override void EditRecord()
        {
            if (pbRecScelto != null)
            {
                recordInCorso = pbRecScelto;
                // A new object carrying the row's id, so the grid row changes only on save.
                recToEdit = new RisorsaOfficina { IdRisorsa = recordInCorso.IdRisorsa };

                EditDesc = pbRecScelto.RisDesc;
                EditDispon = pbRecScelto.RisDisp;
                EditColorOk = pbRecScelto.RisColore;

                // A negative RisTipo leaves EditTipoOk at its current value; an id not in the list
                // sets it to null.
                if (pbRecScelto.RisTipo >= 0)
                    EditTipoOk = CboEditTipo.Where(Ricerca => Ricerca.IdTipoRis == pbRecScelto.RisTipo).FirstOrDefault();

                seEditRecord = true;
                seNewRecord = false;

                OnPropertyChanged("OkEditCodice");
                OnPropertyChanged("OkEditCampi");
                OnPropertyChanged("CanUndo");
            }
        }

        /// <summary>
        /// Both branches read EditTipoOk, which CanSave requires to be non-null. A model result
        /// above zero means success; for an insert it is the new id, e.g. 12 becomes IdRisorsa and
        /// the object is appended to the grid before SvuotaCampi replaces recToEdit. On update, the
        /// type description is written straight onto the edited grid row before Update is called. A
        /// result of zero or below shows the mapped error text with "|" turned into line breaks and
        /// keeps the fields.
        /// </summary>
        public override void SaveRecord()
        {
            int iResult;
            RisorsaOfficina riga;

            if (recordInCorso == null)
            {
                //Inserisco
                recToEdit.IdRisorsa = 0;
                recToEdit.RisTipo = EditTipoOk.IdTipoRis;
                recToEdit.RisDescTipo = EditTipoOk.DescRis;
                iResult = model.AddNew(recToEdit);

                if (iResult > 0)
                {
                    recToEdit.IdRisorsa = iResult;
                    PbListaGrid.Add(recToEdit);
                }
            }
            else
            {
                recToEdit.RisTipo = EditTipoOk.IdTipoRis;
                recToEdit.RisDescTipo = EditTipoOk.DescRis;
                recordInCorso.RisDescTipo = EditTipoOk.DescRis;

                iResult = model.Update(recToEdit);
                if (iResult > 0)
                {
                    // The row with the same id gets description, availability, type and colour; if
                    // none matches, the list stays as it is.
                    riga = PbListaGrid.Where(Ricerca => Ricerca.IdRisorsa == recToEdit.IdRisorsa).FirstOrDefault();
                    if (riga != null)
                    {
                        riga.RisDesc = recToEdit.RisDesc;
                        riga.RisDisp = recToEdit.RisDisp;
                        riga.RisTipo = recToEdit.RisTipo;
                        riga.RisColore = recToEdit.RisColore;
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




        public override void DeleteRecord()
        {
            // The target is the selected row unless an edit is in progress with recordInCorso set.
            if ((recordInCorso == null || !seEditRecord) && PbRecScelto != null) recordInCorso = PbRecScelto;
            try
            {
                // Deletion runs only in the confirmation callback on Yes. A negative result shows
                // an error; otherwise the row is removed by reference and the fields are cleared.
                DialogService.Show(
                                    LocRM.GetString("Elimina"),
                                    LocRM.GetString("ERR_UC_CONFIRM_DELETE"),
                                    MessageBoxButton.YesNo, MessageBoxImage.Question,
                                    result =>
                                    {
                                        if (result.Equals(MessageBoxResult.Yes))
                                        {
                                            int iResult;
                                            iResult = model.DeleteRecord(recordInCorso.IdRisorsa);

                                            if (iResult < 0) this.ShowMessage(
                                                                        LocRM.GetString(Utils.GetErrorMessage(iResult)).Replace("|", Environment.NewLine),
                                                                        MessageBoxButton.OK, MessageBoxImage.Hand
                                                                        );
                                            else
                                            {
                                                PbListaGrid.Remove(recordInCorso);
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

        public override void ClearFilter()
        {
            
        }

        public override void FiltraRecord()
        {
            
        }


        public override void PrintRecords()
        {
            // Only clears the grid selection, and only once the list has loaded; CanPrint returns
            // false.
            if (pbListaGrid != null)
            {
                PbRecScelto = null;
            }
        }
        #endregion
    }
}
