/*
 * View model for a tab that lists comuni and lets the user create, edit, delete or pick one. Init
 * starts two async loads, one for comuni and one for provinces, and sets semaforo to 2; each
 * completion handler fills its collection and calls CheckInitCompleted. The Edit and Bd properties
 * write into a separate buffer record, recToEdit, so the grid items stay unchanged until a save
 * succeeds. SaveRecord chooses between insert and update by whether recordInCorso is set.
 * IsOkComune decides whether saving is allowed, and each setter that can change it refreshes the
 * commands only when that result flips.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using DataGridFilterLibrary.Querying;
using Mivora.Common.CommonObject;
using System.Windows;


namespace ObreTo.ViewModel {
    public class UCTabComuniViewModel : UserControlTabAbstractViewModel {
        #region Costanti e variabili pubbliche

        /// <summary>
        /// Returned by GetModuleCode to identify this module.
        /// </summary>
        public const string MODULE_CODE = "mnuComuni";

        /// <summary>
        /// Key of the dictionary that SelOperation passes to CloseUserControl, holding the chosen
        /// comune.
        /// </summary>
        public const string REF_COMUNE_SELECTED = "ComuneSelected";

        #endregion

        #region Attributi privati

        /// <summary>
        /// Grid record being edited; null means the buffer is a new record, which makes SaveRecord
        /// call AddNew instead of Update.
        /// </summary>
        private Comune recordInCorso;
        /// <summary>
        /// Edit buffer behind the Edit and Bd properties; most of their accessors create it when it
        /// is null.
        /// </summary>
        private Comune recToEdit;
        private ComuniModel model;
        private ObservableCollection<Comune> pbListaGrid;
        private Comune pbRecScelto;
        /// <summary>
        /// Selects which branch of IsOkComune applies and whether SaveRecord stores the province or
        /// clears it.
        /// </summary>
        private bool bdComuneEstero;
        private ObservableCollection<Provincia> pbComboProv;
        private Provincia pbProvOk;
        private ProvincieModel modelProv;

        private QueryController queryControllerComuni;
        public QueryController QueryControllerComuni {
            get { return queryControllerComuni; }
            // Moves the FilteringFinished subscription from the old controller to the new one, so
            // a replaced controller no longer calls BaseFilteringFinished.
            set {
                if (queryControllerComuni != null) queryControllerComuni.FilteringFinished -= BaseFilteringFinished;
                queryControllerComuni = value;
                if (queryControllerComuni != null) queryControllerComuni.FilteringFinished += BaseFilteringFinished;
                OnPropertyChanged("QueryControllerComuni");
            }
        }

        #endregion

        #region Property

        /// <summary>
        /// An Italian comune needs a city, a CAP and a chosen province; a foreign one needs only a
        /// postal code and a nation. For example, city "X", CAP "00100" and a province with the
        /// flag off gives true; setting the flag on with those same values gives false until postal
        /// code and nation are filled.
        /// </summary>
        private bool IsOkComune {
            get {
                return (!String.IsNullOrWhiteSpace(EditCitta) && !bdComuneEstero && !String.IsNullOrWhiteSpace(EditCAP) && PbProvOk != null) ||
                    (bdComuneEstero && !String.IsNullOrWhiteSpace(BdCodicePostale) && !String.IsNullOrWhiteSpace(BdNazione));
            }
        }

        public int EditIdRec {
            get {
                if (recToEdit == null) recToEdit = new Comune();

                return recToEdit.IdComune;
            }
            set {
                if (recToEdit == null) recToEdit = new Comune();

                recToEdit.IdComune = value;
            }
        }

        public string EditCitta {
            get { return recToEdit.ComuneCitta; }
            set {
                if (recToEdit == null) recToEdit = new Comune();
                // Validity is read before the change and compared after it, so
                // RefreshDelegateCommand runs only when the value actually flips.
                bool oldIsOk = IsOkComune;
                // Stores the city trimmed.
                recToEdit.ComuneCitta = value.Trim();

                OnPropertyChanged("EditCitta");
                if (oldIsOk != IsOkComune) RefreshDelegateCommand();
            }
        }

        /// <summary>
        /// Unhooks and disposes the query controller before the base close runs.
        /// </summary>
        public override void Close()
        {
            if (queryControllerComuni != null)
            {
                queryControllerComuni.FilteringFinished -= BaseFilteringFinished;
                queryControllerComuni.Dispose();
            }

            base.Close();
        }

        public string EditCAP {
            get {
                if (recToEdit == null) recToEdit = new Comune();

                return recToEdit.ComuneCAP;
            }
            set {
                if (recToEdit == null) recToEdit = new Comune();

                bool oldIsOk = IsOkComune;
                recToEdit.ComuneCAP = value;

                OnPropertyChanged("EditCAP");
                if (oldIsOk != IsOkComune) RefreshDelegateCommand();
            }
        }

        public Comune PbRecScelto {
            get { return pbRecScelto; }
            set {
                pbRecScelto = value;
                // Also updates the base SelectedItemInGrid, so both views of the selection stay in
                // step.
                SelectedItemInGrid = value;
                OnPropertyChanged("PbRecScelto");
            }
        }

        public ObservableCollection<Comune> PbListaGrid {
            get { return pbListaGrid; }
            set {
                pbListaGrid = value;
                OnPropertyChanged("PbListaGrid");
            }
        }

        public ObservableCollection<Provincia> PbComboProv {
            get { return pbComboProv; }
            set {
                pbComboProv = value;
                OnPropertyChanged("PbComboProv");
            }
        }

        /// <summary>
        /// The province matters only in Italian mode, so changing it can flip IsOkComune and
        /// refresh the commands.
        /// </summary>
        public Provincia PbProvOk {
            get { return pbProvOk; }
            set {
                bool oldIsOk = IsOkComune;
                pbProvOk = value;

                OnPropertyChanged("PbProvOk");
                if (oldIsOk != IsOkComune) RefreshDelegateCommand();
            }
        }

        public bool BdComuneEstero {
            get { return bdComuneEstero; }
            set {
                bool oldIsOk = IsOkComune;
                bdComuneEstero = value;
                OnPropertyChanged("BdComuneEstero");
                // BdEditEstero and BdEditItaliano are computed from this flag, so their change is
                // raised here.
                OnPropertyChanged("BdEditEstero");
                OnPropertyChanged("BdEditItaliano");

                if (oldIsOk != IsOkComune) RefreshDelegateCommand();
            }
        }

        public string BdCodicePostale {
            get {
                if (recToEdit == null) recToEdit = new Comune();

                return recToEdit.ComuneEsteroCodPostale;
            }
            set {
                if (recToEdit == null) recToEdit = new Comune();
                bool oldIsOk = IsOkComune;
                recToEdit.ComuneEsteroCodPostale = value;

                OnPropertyChanged("BdCodicePostale");
                if (oldIsOk != IsOkComune) RefreshDelegateCommand();
            }
        }

        public string BdSiglaProv {
            get {
                if (recToEdit == null) recToEdit = new Comune();

                return recToEdit.ComuneEsteroSiglaProvincia;
            }
            set {
                if (recToEdit == null) recToEdit = new Comune();
                bool oldIsOk = IsOkComune;
                recToEdit.ComuneEsteroSiglaProvincia = value;

                OnPropertyChanged("BdSiglaProv");
                if (oldIsOk != IsOkComune) RefreshDelegateCommand();
            }
        }

        public string BdNazione {
            get {
                if (recToEdit == null) recToEdit = new Comune();

                return recToEdit.ComuneEsteroNazione;
            }
            set {
                if (recToEdit == null) recToEdit = new Comune();
                bool oldIsOk = IsOkComune;
                recToEdit.ComuneEsteroNazione = value;

                OnPropertyChanged("BdNazione");
                OnPropertyChanged("BdEditEstero");
                OnPropertyChanged("BdEditItaliano");

                if (oldIsOk != IsOkComune) RefreshDelegateCommand();
            }
        }

        /// <summary>
        /// Foreign fields are editable only while editing is allowed and the foreign flag is on;
        /// BdEditItaliano is the opposite case.
        /// </summary>
        public bool BdEditEstero { get { return OkEditCampi && bdComuneEstero; } }
        public bool BdEditItaliano { get { return OkEditCampi && !bdComuneEstero; } }

        #endregion

        public UCTabComuniViewModel() {
            // Models are created first because Init and the handlers use model and modelProv.
            InitModels();
            // Clears the edit state through the property setters, so bindings start empty.
            SvuotaCampi();
            InitDelegateCommand();
        }

        /// <summary>
        /// Hooks the completion handlers and registers both models with the base through
        /// AddBaseModel before the base initialization runs.
        /// </summary>
        public override void InitModels() {
            model = new ComuniModel();
            model.OnGetElencoCompleted += model_OnGetElencoCompleted;

            modelProv = new ProvincieModel();
            modelProv.OnGetElencoCompleted += modelProv_OnGetElencoCompleted;

            AddBaseModel(model);
            AddBaseModel(modelProv);

            base.InitModels();
        }

        public override void Init() {
            IsBusy = true;

            // The controller is created here, so members that read QueryControllerComuni expect
            // Init to have run.
            QueryControllerComuni = new QueryController();

            // Counts the two pending loads that the two completion handlers report through
            // CheckInitCompleted.
            semaforo = 2;
            timestampTimer = DateTime.Now;

            model.GetElencoAsync("", "", "");
            modelProv.GetElencoAsync("", "");
        }

        protected override void SelOperation() {
            // Closes the control and returns the selected comune, which may be null, under
            // REF_COMUNE_SELECTED.
            CloseUserControl(new Dictionary<string, object> { { REF_COMUNE_SELECTED, pbRecScelto } });
        }

        #region Event Handler

        private void model_OnGetElencoCompleted(object sender, ComuneEventArgs pe) {
            // Replaces the whole collection rather than adding to it, and raises PbListaGrid.
            PbListaGrid = new ObservableCollection<Comune>(pe.Elenco);
            CheckInitCompleted();
        }

        private void modelProv_OnGetElencoCompleted(object sender, ProvincieEventArgs pe) {
            PbComboProv = new ObservableCollection<Provincia>(pe.Elenco);
            CheckInitCompleted();
        }

        #endregion

        /// <summary>
        /// Unhooks the same handlers that InitModels attached.
        /// </summary>
        public override void DestroyModels() {
            model.OnGetElencoCompleted -= model_OnGetElencoCompleted;
            modelProv.OnGetElencoCompleted -= modelProv_OnGetElencoCompleted;
            base.DestroyModels();
        }

        public override string GetLabel() {
            return GetLabel("UCTabComuni");
        }

        public override void SetLabelNavBar() {
            LabelNavBar = GetLabelNavBar("UCTabComuni");
        }

        public override string GetModuleCode() {
            return MODULE_CODE;
        }

        /// <summary>
        /// Puts in a new buffer with id 0, then resets each field through its setter so every
        /// change is raised. It clears both edit flags, drops the record in progress and clears the
        /// selection and province last.
        /// </summary>
        protected override void SvuotaCampi() {
            recToEdit = null;
            recToEdit = new Comune { IdComune = 0 };
            EditCitta = "";
            EditCAP = "";
            BdComuneEstero = false;
            BdCodicePostale = "";
            BdSiglaProv = "";
            BdNazione = "";

            seEditRecord = false;
            seNewRecord = false;
            OnPropertyChanged("OkEditCodice");
            OnPropertyChanged("OkEditCampi");
            OnPropertyChanged("CanUndo");
            OnPropertyChanged("BdEditEstero");
            OnPropertyChanged("BdEditItaliano");

            recordInCorso = null;
            PbRecScelto = null;
            PbProvOk = null;
        }

        /// <summary>
        /// Edit is offered only for a selected row and only while no edit is already open.
        /// </summary>
        public override bool CanModify { get { return base.CanModify && (pbRecScelto != null) && seEditRecord == false; } }
        public override bool CanPrint { get { return false; } }
        public override bool CanSave { get { return base.CanSave && IsOkComune; } }
        public override bool CanSearch { get { return false; } }
        /// <summary>
        /// Delete is possible with either a grid selection or a record in progress.
        /// </summary>
        public override bool CanDelete { get { return base.CanDelete && ((PbRecScelto != null) || (recordInCorso != null)); } }

        public override bool CanClearSearch
        {
            get
            {
                // True while the controller holds a filtered result.
                return (QueryControllerComuni.FilteredCollection != null);
            }
        }

        /// <summary>
        /// Clears the form, then marks a new record, which flips the editability properties raised
        /// below.
        /// </summary>
        public override void NewRecord() {
            SvuotaCampi();
            seEditRecord = false;
            seNewRecord = true;
            OnPropertyChanged("OkEditCodice");
            OnPropertyChanged("OkEditCampi");
            OnPropertyChanged("CanUndo");
            OnPropertyChanged("BdEditEstero");
            OnPropertyChanged("BdEditItaliano");
        }

        public override void EditRecord() {
            if (pbRecScelto != null) {
                recordInCorso = pbRecScelto;
                // The buffer is a new object with the same id, so edits do not touch the grid row
                // until Update succeeds.
                recToEdit = new Comune { IdComune = recordInCorso.IdComune };

                EditCitta = pbRecScelto.ComuneCitta;
                EditCAP = pbRecScelto.ComuneCAP;

                if (pbRecScelto.ComuneProv != null)
                    PbProvOk = pbComboProv.Where(Ricerca => Ricerca.Sigla == pbRecScelto.ComuneProv.Sigla).FirstOrDefault();

                // Foreign fields are copied only when the selected record is foreign.
                if (pbRecScelto.ComuneEstero) {
                    BdComuneEstero = pbRecScelto.ComuneEstero;
                    BdCodicePostale = pbRecScelto.ComuneEsteroCodPostale;
                    BdSiglaProv = pbRecScelto.ComuneEsteroSiglaProvincia;
                    BdNazione = pbRecScelto.ComuneEsteroNazione;
                }

                seEditRecord = true;
                seNewRecord = false;
                OnPropertyChanged("OkEditCodice");
                OnPropertyChanged("OkEditCampi");
                OnPropertyChanged("CanUndo");
                OnPropertyChanged("BdEditEstero");
                OnPropertyChanged("BdEditItaliano");
            }
        }

        /// <summary>
        /// A positive ret means success; on insert it is also the new id. Any other value is turned
        /// into a localized error, with "|" replaced by line breaks.
        /// </summary>
        public override void SaveRecord() {
            int ret;

            if (recordInCorso == null) {
                recToEdit.IdComune = 0;
                if (!bdComuneEstero) {
                    // The province is stored only for an Italian comune; CanSave already required
                    // PbProvOk in that case.
                    recToEdit.ComuneProv = PbProvOk;
                    recToEdit.ComuneIdProv = PbProvOk.Id;
                }

                // Copies DatiEsteriCalculated into DatiEsteriAccorpati before the buffer is sent
                // to the model.
                recToEdit.DatiEsteriAccorpati = recToEdit.DatiEsteriCalculated;
                ret = model.AddNew(recToEdit);
                if (ret > 0) {
                    recToEdit.IdComune = ret;
                    // The buffer itself, now holding the new id, becomes the grid item;
                    // SvuotaCampi then swaps in a new buffer, so the added item is not edited
                    // further.
                    PbListaGrid.Add(recToEdit);
                }
            } else {
                if (!bdComuneEstero) {
                    recToEdit.ComuneProv = PbProvOk;
                    recToEdit.ComuneIdProv = PbProvOk.Id;
                } else {
                    // A foreign comune is saved with no province, province id 0 and no CAP.
                    recToEdit.ComuneProv = null;
                    recToEdit.ComuneIdProv = 0;
                    recToEdit.ComuneCAP = null;
                }

                recToEdit.DatiEsteriAccorpati = recToEdit.DatiEsteriCalculated;
                ret = model.Update(recToEdit);
                if (ret > 0) {
                    // The existing list instance is updated field by field instead of being
                    // replaced, so the grid keeps the same object and selection.
                    var comuneInLista = PbListaGrid.FirstOrDefault(b => (b.IdComune == recToEdit.IdComune));
                    if (comuneInLista != null) {
                        comuneInLista.ComuneCitta = recToEdit.ComuneCitta;
                        comuneInLista.ComuneCAP = recToEdit.ComuneCAP;
                        comuneInLista.ComuneIdProv = recToEdit.ComuneIdProv;
                        comuneInLista.ComuneProv = recToEdit.ComuneProv;
                        comuneInLista.ComuneEsteroCodPostale = recToEdit.ComuneEsteroCodPostale;
                        comuneInLista.ComuneEsteroSiglaProvincia = recToEdit.ComuneEsteroSiglaProvincia;
                        comuneInLista.ComuneEsteroNazione = recToEdit.ComuneEsteroNazione;
                        comuneInLista.DatiEsteriAccorpati = recToEdit.DatiEsteriCalculated;
                    }
                }
            }
            if (ret > 0) {
                SvuotaCampi();
                // The filter is reapplied only when a search has been run.
                if (seHaCercato) {
                    FiltraRecord();
                }
            } else
                ShowMessage(LocRM.GetString(Utils.GetErrorMessage(ret)).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Hand);
        }

        public override void ClearFilter() {
            // Delegates to the query controller; the grid refresh comes through the
            // FilteringFinished subscription.
            QueryControllerComuni.ClearFilter();
        }

        public override void FiltraRecord() {
        }

        public override void DeleteRecord() {
            // Uses the grid selection unless an edit is open with a record in progress. For
            // example, if no edit is open and row A is selected, A is deleted, even if an older
            // recordInCorso points elsewhere.
            if ((recordInCorso == null || !seEditRecord) && (PbRecScelto != null)) recordInCorso = PbRecScelto;
            try
            {
                // Deletion happens only in the dialog callback after a Yes. A negative ret shows
                // the error; otherwise the row is removed from the list and the form is cleared.
                DialogService.Show(LocRM.GetString("Elimina"), LocRM.GetString("ERR_UC_CONFIRM_DELETE"), MessageBoxButton.YesNo,
                                         MessageBoxImage.Question, result => {
                                                                                 if (result.Equals(MessageBoxResult.Yes)) {
                                                                                     int ret = model.DeleteRecord(recordInCorso.IdComune);
                                                                                     if (ret < 0)
                                                                                         ShowMessage(LocRM.GetString(Utils.GetErrorMessage(ret))
                                                                                                             .Replace("|", Environment.NewLine),
                                                                                                     MessageBoxButton.OK,
                                                                                                     MessageBoxImage.Hand);
                                                                                     else {
                                                                                         PbListaGrid.Remove(recordInCorso);
                                                                                         SvuotaCampi();
                                                                                         if (seHaCercato) {
                                                                                             FiltraRecord();
                                                                                         }
                                                                                     }
                                                                                 }
                                                                             });
            }
            catch (Exception ex)
            {
                // Exceptions raised inside the try are logged through the session tracer and not
                // rethrown.
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        public override void PrintRecords()
        {
        }

        public delegate void NewEventHandler(object sender);
    }
}
