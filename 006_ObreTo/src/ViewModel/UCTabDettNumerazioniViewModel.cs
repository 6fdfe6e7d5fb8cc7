/*
 * Lists and edits the detail rows of one numbering, each a NumerazioneDoc tied to a header record
 * passed in by the calling tab. When the tab is selected, LoadDataFromInput stores that record and
 * Init asks the model for its details by code. The completion handler fills the grid and reselects
 * the row matching the passed record. Edits go to a separate working copy (recToEdit) bound to the
 * form, while recordInCorso marks the grid row being edited, or is null for a new row. SaveRecord
 * and DeleteRecord call the model synchronously and then patch the grid in place rather than
 * reloading it.
 */
using DataGridFilterLibrary.Querying;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using Mivora.Common.CommonObject;

namespace ObreTo.ViewModel
{
    public class UCTabDettNumerazioniViewModel : UserControlTabAbstractViewModel
    {
        public const string MODULE_CODE = "";
        /// <summary>
        /// Key under which the calling tab places the header record in InputArguments.
        /// </summary>
        public const string CALL_FROM_TAB = "TabTipiNumer";
        /// <summary>
        /// Grid row currently being edited or deleted; null while a new row is being entered, which
        /// is how SaveRecord chooses insert over update.
        /// </summary>
        private Mivora.Common.CommonObject.NumerazioneDoc recordInCorso;

        /// <summary>
        /// Working copy behind every form property; grid rows are only changed after a successful
        /// save.
        /// </summary>
        private Mivora.Common.CommonObject.NumerazioneDoc recToEdit;
        /// <summary>
        /// Record received from the caller; supplies the numbering code for loading and the header
        /// id, code and description for new rows.
        /// </summary>
        private Mivora.Common.CommonObject.NumerazioneDoc recToInit;
        private NumerazioniModel model;

        public delegate void VediRigaEventHandler(object sender);
        public event VediRigaEventHandler IniziaDaRigaPredefinita;

        private ObservableCollection<Mivora.Common.CommonObject.NumerazioneDoc> pbListaGrid;
        private Mivora.Common.CommonObject.NumerazioneDoc pbRecScelto;

        private QueryController queryControllerDettNum;
        public QueryController QueryControllerDettNum
        {
            get { return queryControllerDettNum; }
            set
            {
                // Detaching from the old controller before swapping keeps a replaced controller
                // from still calling BaseFilteringFinished; Init creates a new controller on every
                // load.
                if (queryControllerDettNum != null)
                    queryControllerDettNum.FilteringFinished -= BaseFilteringFinished;

                queryControllerDettNum = value;

                if (queryControllerDettNum != null)
                    queryControllerDettNum.FilteringFinished += BaseFilteringFinished;

                OnPropertyChanged("QueryControllerDettNum");
            }
        }

        public override void Close()
        {
            // The handler is removed before Dispose so the disposed controller keeps no reference
            // back to this view model.
            if (queryControllerDettNum != null)
            {
                queryControllerDettNum.FilteringFinished -= BaseFilteringFinished;
                queryControllerDettNum.Dispose();
            }
            base.Close();
        }

        public int EditIdRec
        {
            get { return recToEdit.IdNumerazDett; }
            set { recToEdit.IdNumerazDett = value; }
        }

        public int EditIdTesta
        {
            get { return recToEdit.IdNumerazTesta; }
            set { recToEdit.IdNumerazTesta = value; }
        }

        public string NumerDesc
        {
            get { return recToEdit.NumerDesc; }
            set { 
                // Validity is captured before the change so commands are refreshed when IsOk flips
                // or the text actually changes.
                bool wok = this.IsOk;
                bool wupd = recToEdit.NumerDesc != value;
                recToEdit.NumerDesc = value;
                OnPropertyChanged("NumerDesc");
                if (wok != this.IsOk || wupd) this.RefreshDelegateCommand();
            }
        }

        public string NumerCodi
        {
            get { return recToEdit.NumerCodi; }
            set
            {
                bool wok = this.IsOk;
                bool wupd = recToEdit.NumerCodi != value;
                recToEdit.NumerCodi = value;
                OnPropertyChanged("NumerCodi");
                if (wok != this.IsOk || wupd) this.RefreshDelegateCommand();
            }
        }

        public DateTime? NumerDtValidIniz
        {
            get { return recToEdit.NumerDtValidIniz; }
            // DateTime.MinValue is treated as no date and replaced by today; null is stored as
            // null.
            set { recToEdit.NumerDtValidIniz = value == DateTime.MinValue ? DateTime.Today : value; OnPropertyChanged("NumerDtValidIniz"); }
        }

        public string NumerLastUsed
        {
            get { return recToEdit.NumerLastUsed; }
            set {
                bool wupd = recToEdit.NumerLastUsed != value;
                recToEdit.NumerLastUsed = value;
                OnPropertyChanged("NumerLastUsed");
                if (wupd) this.RefreshDelegateCommand();
            }
        }

        public string NumerRangeIniz
        {
            get { return recToEdit.NumerRangeIniz; }
            set {
                bool wupd = recToEdit.NumerRangeIniz != value;
                recToEdit.NumerRangeIniz = value;
                OnPropertyChanged("NumerRangeIniz");
                if (wupd) this.RefreshDelegateCommand();
            }
        }
        public string NumerRangeFine
        {
            get { return recToEdit.NumerRangeFine; }
            set {
                bool wupd = recToEdit.NumerRangeFine != value;
                recToEdit.NumerRangeFine = value;
                OnPropertyChanged("NumerRangeFine");
                if (wupd) this.RefreshDelegateCommand();
            }
        }
        public int NumerIncremento
        {
            get { return recToEdit.NumerIncremento; }
            set { recToEdit.NumerIncremento = value; OnPropertyChanged("NumerIncremento"); }
        }
        
        public string NumerTipoDoc
        {
            get { return recToEdit.NumTipoDoc; }
            set { recToEdit.NumTipoDoc = value; OnPropertyChanged("NumerTipoDoc"); }
        }

        public Mivora.Common.CommonObject.NumerazioneDoc PbRecScelto
        {
            get { return this.pbRecScelto; }
            set { pbRecScelto = value; OnPropertyChanged("PbRecScelto"); SelectedItemInGrid = value; }
        }

        public ObservableCollection<Mivora.Common.CommonObject.NumerazioneDoc> PbListaGrid
        {
            get { return this.pbListaGrid; }
            set { this.pbListaGrid = value; OnPropertyChanged("PbListaGrid"); }
        }

        public UCTabDettNumerazioniViewModel()
            : base()
        {
            // Models must exist before SvuotaCampi, and SvuotaCampi must create recToEdit before
            // any property setter dereferences it.
            InitModels();
            SvuotaCampi();
            InitDelegateCommand();
        }

        public override void InitModels()
        {
            model = new NumerazioniModel();
            model.OnGetElencoDettCompleted += model_OnGetElencoDettCompleted;
            AddBaseModel(model);
            base.InitModels();
        }

        protected override void LoadDataFromInput()
        {
            // Loading happens only when the tab becomes selected and the caller actually passed a
            // header record.
            if (State == ViewModelState.Selected && InputArguments.ContainsKey(CALL_FROM_TAB))
            {
                recToInit = (Mivora.Common.CommonObject.NumerazioneDoc)InputArguments[CALL_FROM_TAB];
                this.Init();
            }
        }

        public override void Init()
        {
            IsBusy = true;

            // Without a passed record the details are requested with an empty code.
            string wcodi = recToInit==null ? "" : recToInit.NumerCodi;

            QueryControllerDettNum = new DataGridFilterLibrary.Querying.QueryController();
            model.GetDettNumerazAsync(wcodi);
        }

        private void model_OnGetElencoDettCompleted(object sender, DettNumerazEventArgs pe)
        {
            // The grid is replaced by a new collection on each load, so earlier row references no
            // longer belong to it.
            PbListaGrid = new ObservableCollection<Mivora.Common.CommonObject.NumerazioneDoc>(pe.Elenco);

            try
            {
                if (recToInit != null && PbListaGrid.Count >= 1)
                {
                    // Rows are matched by detail id, e.g. a passed record with IdNumerazDett 7
                    // selects the loaded row with id 7.
                    Mivora.Common.CommonObject.NumerazioneDoc wtrovato = pbListaGrid.Where(Ricerca => Ricerca.IdNumerazDett == recToInit.IdNumerazDett).FirstOrDefault();
                    if(wtrovato != null)
                    {
                        PbRecScelto = wtrovato;
                        // Subscribers receive the preselected row so they can start from it.
                        IniziaDaRigaPredefinita(pbRecScelto);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception from the lookup or the event clears the selection and is logged;
                // IsBusy is still reset below because the exception is not rethrown.
                PbRecScelto = null;
                Session.Instance.GoLog.Trace(this, e);
            }
            IsBusy = false;
        }

        public override void DestroyModels()
        {
            model.OnGetElencoDettCompleted -= model_OnGetElencoDettCompleted;
            base.DestroyModels();
        }

        public override string GetLabel()
        {
            return base.GetLabel("UCTabNumerazioni");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = base.GetLabelNavBar("UCTabNumerDett");

        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        protected override void SvuotaCampi()
        {
            recToEdit = null;
            // A fresh record is created first because every setter below writes into recToEdit;
            // fields not reset here keep whatever a new NumerazioneDoc holds.
            recToEdit = new Mivora.Common.CommonObject.NumerazioneDoc();
            EditIdTesta = 0;
            EditIdRec = 0;
            NumerDesc = null;
            NumerCodi = null;
            NumerRangeIniz = null;
            NumerRangeFine = null;
            NumerLastUsed = null;
            NumerIncremento = 0;
            seEditRecord = false;
            seNewRecord = false;
            OnPropertyChanged("OkEditCodice");
            OnPropertyChanged("OkEditCampi");
            OnPropertyChanged("CanUndo");
            recordInCorso = null;
            // Clearing the selection also clears SelectedItemInGrid through the PbRecScelto
            // setter.
            PbRecScelto = null;
        }

        public override bool CanModify
        {
            get
            {
                bool ok;
                // Editing needs a selected row and is refused while another edit is already open.
                ok = (base.CanModify && pbRecScelto != null && !seEditRecord);
                return ok;
            }
        }

        public override bool CanPrint
        {
            get
            {
                return false;
            }
        }

        public bool IsOk
        {
            get
            {
                bool ok;
                ok = (recToEdit != null);
                if (ok)
                {
                    // Both code and description must be non-blank, and the record's own IsValid
                    // check must pass as well.
                    ok = (!string.IsNullOrWhiteSpace(recToEdit.NumerCodi)
                       && !string.IsNullOrWhiteSpace(recToEdit.NumerDesc) 
                       && recToEdit.IsValid 
                        );
                }
                return ok;
            }
        }

        public override bool CanSave
        {
            get
            {
                return (!IsBusy && IsOk);
            }
        }
        public override bool CanClearSearch
        {
            get
            {
                // Depends on Init having created the controller; a search can be cleared only once
                // a filtered collection exists.
                return (this.QueryControllerDettNum.FilteredCollection == null ? false : true);
            }

        }

        public override bool CanSearch
        {
            get
            {
                return false;
            }
        }

        public override bool CanDelete
        {
            get
            {
                // Deletion needs either a selected row or a row already under edit, as
                // DeleteRecord falls back from one to the other.
                return base.CanDelete && (pbRecScelto != null || recordInCorso!=null);
            }
        }

        protected override void SelOperation()
        {
            CloseUserControl(null);
        }

        public override void NewRecord()
        {
            SvuotaCampi();
            // Needs recToInit, so a new row can only be started after a header record was
            // received; code, description and header id come from it.
            EditIdTesta = recToInit.IdNumerazTesta;
            NumerCodi = recToInit.NumerCodi;
            NumerDesc = recToInit.NumerDesc;
            // The validity start defaults to 1 January of the current year, so any day in a year
            // gives the first day of that year.
            NumerDtValidIniz = new DateTime(DateTime.Now.Year, 1, 1);
            seEditRecord = false;
            seNewRecord = true;
            recordInCorso = null;
            OnPropertyChanged("OkEditCodice");
            OnPropertyChanged("OkEditCampi");
            OnPropertyChanged("CanUndo");

        }

        public override void EditRecord()
        {
            if (pbRecScelto != null)
            {
                recordInCorso = pbRecScelto;
                // A new working copy is filled from the selected row, so cancelling leaves the
                // grid row untouched.
                recToEdit = new Mivora.Common.CommonObject.NumerazioneDoc();
                EditIdTesta = recordInCorso.IdNumerazTesta;
                EditIdRec = recordInCorso.IdNumerazDett;
                NumerDesc = recordInCorso.NumerDesc;
                NumerCodi = recordInCorso.NumerCodi;
                NumerDtValidIniz = recordInCorso.NumerDtValidIniz;
                NumerLastUsed = recordInCorso.NumerLastUsed;
                NumerRangeIniz = recordInCorso.NumerRangeIniz;
                NumerRangeFine = recordInCorso.NumerRangeFine;
                NumerIncremento = recordInCorso.NumerIncremento;
                NumerTipoDoc = recordInCorso.NumTipoDoc;
                seEditRecord = true;
                seNewRecord = false;
                OnPropertyChanged("OkEditCodice");
                OnPropertyChanged("OkEditCampi");
                OnPropertyChanged("CanUndo");
            }
        }

        public override void SaveRecord()
        {
            int iRest;
            Mivora.Common.CommonObject.NumerazioneDoc risult;
            if(recordInCorso == null)
            {
                // For inserts the detail id is reset and the header fields are forced from
                // recToInit, overriding whatever the form holds.
                recToEdit.IdNumerazDett = 0;
                recToEdit.IdNumerazTesta = recToInit.IdNumerazTesta;
                recToEdit.NumerCodi = recToInit.NumerCodi;
                recToEdit.NumerDesc = recToInit.NumerDesc;
                iRest = model.AddNewDett(recToEdit);
                // A positive result is the new detail id; it is stored on the working copy before
                // the copy itself is added to the grid.
                if (iRest>0) { recToEdit.IdNumerazDett = iRest; this.PbListaGrid.Add(recToEdit); }
            }
            else
            {
                iRest = model.UpdateDett(recToEdit);
                if (iRest > 0)
                {
                    //sostituisco parzialmente il record aggiornato, compatibilmente col fatto che l'aggiornamento sia andato a buon fine
                    risult = this.PbListaGrid.Where(Ricerca => Ricerca.IdNumerazDett == recToEdit.IdNumerazDett).FirstOrDefault();
                    if(risult != null)
                    {
                        // Only the date, range, last used and increment values are copied into the
                        // grid row; code, description and document type are left as they were.
                        risult.NumerDtValidIniz = recToEdit.NumerDtValidIniz;
                        risult.NumerRangeIniz   = recToEdit.NumerRangeIniz;
                        risult.NumerRangeFine   = recToEdit.NumerRangeFine;
                        risult.NumerLastUsed    = recToEdit.NumerLastUsed;
                        risult.NumerIncremento  = recToEdit.NumerIncremento;                        
                    }
                }
            }

            // A result of zero or less is an error code for both insert and update; on success the
            // form is cleared and the filter reapplied if a search was run.
            if (iRest > 0)
            {
                SvuotaCampi();
                if (seHaCercato)
                {
                    FiltraRecord();
                }
            }
            else
            {
                // The error code is mapped to a resource key, and each '|' in the localized text
                // becomes a line break.
                this.ShowMessage(LocRM.GetString(Utils.GetErrorMessage(iRest)).Replace(@"|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        public override void DeleteRecord()
        {
            // The grid selection becomes the delete target unless an edit is open with its own
            // row, in which case the row under edit is deleted.
            if ((recordInCorso == null || !seEditRecord) && PbRecScelto != null) recordInCorso = PbRecScelto;
            try
            {
                DialogService.Show(LocRM.GetString("Elimina"), LocRM.GetString("ERR_UC_CONFIRM_DELETE"), MessageBoxButton.YesNo, MessageBoxImage.Question, (result) =>
                {
                    if (result.Equals(MessageBoxResult.Yes))
                    {
                        // Runs in the confirmation callback, so recordInCorso is read when the
                        // user answers, not when the dialog opens.
                        int i = model.DeleteDett(recordInCorso.IdNumerazDett);
                        // Only negative results are errors here, so a zero result from DeleteDett
                        // removes the row just like a positive one.
                        if (i < 0) ShowMessage(LocRM.GetString(Utils.GetErrorMessage(i)).Replace(@"|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Hand);
                        else
                        {
                            // The row is removed by reference, which works because recordInCorso
                            // was taken from the grid collection itself.
                            this.PbListaGrid.Remove(recordInCorso);
                            SvuotaCampi();
                            if (seHaCercato)
                            {
                                FiltraRecord();
                            }
                        }
                    }
                });
            }
            catch (Exception e)
            {
                Session.Instance.GoLog.Trace(this, e);
            }
        }

        public override void ClearFilter()
        {
            this.QueryControllerDettNum.ClearFilter();
        }

        public override void FiltraRecord()
        {
        }

        public override void PrintRecords()
        {
            // The selection is cleared only when a list is loaded; CanPrint always reports false
            // for this tab.
            if (this.pbListaGrid != null)
            {
                PbRecScelto = null;
            }
        }
    }
}
