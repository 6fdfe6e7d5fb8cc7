/*
 * Drives a tab for maintaining users, made up of a grid list, role pickers and edit fields backed
 * by a working Utente copy. Init starts two async loads, for the user list and the role list, and
 * their handlers fill the grid and both role combos before each reports to CheckInitCompleted.
 * EditRecord copies the selected row into the working copy, while NewRecord clears it. SaveRecord
 * sends the copy to UtentiModel for an insert or an update and mirrors the result into the grid
 * list, and DeleteRecord asks for confirmation before deleting.
 */
using DataGridFilterLibrary.Querying;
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

namespace ObreTo.ViewModel
{
    public class UCTabUtentiViewModel : UserControlTabAbstractViewModel
    {
        #region Constants

        /// <summary>
        /// Returned by GetModuleCode to identify this tab.
        /// </summary>
        public const string MODULE_CODE = "mnuUtenti";

        /// <summary>
        /// Keys of the dictionary that SelOperation hands to CloseUserControl, one for the full
        /// grid list and one for the selected user.
        /// </summary>
        public const string REF_UTENTE_LIST = "ListaUtente";
        public const string REF_UTENTE_SELECTED = "UtenteSelected";

        #endregion

        #region private property

        /// <summary>
        /// The grid row being edited. It is null while a new user is being created, and SaveRecord
        /// uses that to choose between insert and update.
        /// </summary>
        private Utente recordInCorso;

        /// <summary>
        /// Working copy behind the Edit properties. It is always built fresh rather than pointing
        /// at a grid row, so edits reach the grid only through SaveRecord.
        /// </summary>
        private Utente recToEdit;

        private UtentiModel model;

        private QueryController queryControllerUtenti;
        /// <summary>
        /// The filter text starts empty rather than null.
        /// </summary>
        private string filtUtente = "";

        private ObservableCollection<Utente> pbListaGrid;
        private Utente pbRecScelto;
        private ObservableCollection<Ruolo> cboEditRule;
        private Ruolo editRuleOk;
        private ObservableCollection<Ruolo> cboFiltroRule;
        private Ruolo filtRuleOk;

        #endregion

        #region public property

        /// <summary>
        /// Swapping controllers moves the FilteringFinished subscription from the old controller to
        /// the new one. Only the current controller can then trigger BaseFilteringFinished, and the
        /// old one no longer holds this view model through its event.
        /// </summary>
        public QueryController QueryControllerUtenti
        {
            get { return queryControllerUtenti; }
            set
            {
                if (queryControllerUtenti != null) queryControllerUtenti.FilteringFinished -= BaseFilteringFinished;
                queryControllerUtenti = value;
                if (queryControllerUtenti != null) queryControllerUtenti.FilteringFinished += BaseFilteringFinished;
                OnPropertyChanged("QueryControllerUtenti");
            }
        }

        /// <summary>
        /// Unhooks and disposes the grid controller before the base close runs.
        /// </summary>
        public override void Close()
        {
            // esegue la dispose del controller utenti per la grid
            if (queryControllerUtenti != null)
            {
                queryControllerUtenti.FilteringFinished -= BaseFilteringFinished;
                queryControllerUtenti.Dispose();
            }

            base.Close();
        }

        public int EditIdRec
        {
            get { return recToEdit.IdUsr; }
            set { recToEdit.IdUsr = value; }
        }

        /// <summary>
        /// The getter and setter both create recToEdit on demand, so bindings never meet a null
        /// record. The setter checks IsOkUtente before and after the change and refreshes commands
        /// only when the result flips. For example, with a role already chosen, changing the text
        /// from empty to "admin" turns it true and re-evaluates CanSave.
        /// </summary>
        public string EditDesc
        {
            get
            {
                if (recToEdit == null) recToEdit = new Utente();
                return recToEdit.UsrDesc;
            }
            set
            {
                if (recToEdit == null) recToEdit = new Utente();
                var bl = IsOkUtente;
                recToEdit.UsrDesc = value;
                OnPropertyChanged("EditDesc");
                if (bl != IsOkUtente) this.RefreshDelegateCommand();
            }
        }

        /// <summary>
        /// EditRecord fills this with the DecodeVarChar result. SaveRecord stores the EncodeVarChar
        /// form of it in grid rows.
        /// </summary>
        public string EditPwd
        {
            get
            {
                if (recToEdit == null) recToEdit = new Utente();
                return recToEdit.UsrPwd;
            }
            set
            {
                if (recToEdit == null) recToEdit = new Utente();
                recToEdit.UsrPwd = value;
                OnPropertyChanged("EditPwd");
            }
        }

        public bool EditDispon
        {
            get
            {
                if (recToEdit == null) recToEdit = new Utente();
                return recToEdit.UteDisp;
            }
            set
            {
                if (recToEdit == null) recToEdit = new Utente();
                recToEdit.UteDisp = value;
                OnPropertyChanged("EditDispon");
            }
        }

        public ObservableCollection<Ruolo> CboEditRule
        {
            get { return cboEditRule; }
            set
            {
                cboEditRule = value;
                OnPropertyChanged("CboEditRule");
            }
        }

        /// <summary>
        /// Uses the same before/after IsOkUtente check as EditDesc, because a chosen role is the
        /// other half of that check.
        /// </summary>
        public Ruolo EditRuleOk
        {
            get { return editRuleOk; }
            set
            {
                var bl = IsOkUtente;
                editRuleOk = value;
                OnPropertyChanged("EditRuleOk");
                if (bl != IsOkUtente) this.RefreshDelegateCommand();
            }
        }

        public string FiltUtente
        {
            get { return filtUtente; }
            set
            {
                filtUtente = value;
                OnPropertyChanged("FiltUtente");
            }
        }

        public ObservableCollection<Ruolo> CboFiltroRule
        {
            get { return cboFiltroRule; }
            set
            {
                cboFiltroRule = value;
                OnPropertyChanged("CboFiltroRule");
            }
        }

        public Ruolo FiltRuleOk
        {
            get { return filtRuleOk; }
            set
            {
                filtRuleOk = value;
                OnPropertyChanged("FiltRuleOk");
            }
        }

        /// <summary>
        /// Also pushes the selection into the base SelectedItemInGrid, keeping the two in step.
        /// </summary>
        public Utente PbRecScelto
        {
            get { return pbRecScelto; }
            set
            {
                pbRecScelto = value;
                SelectedItemInGrid = value;
                OnPropertyChanged("PbRecScelto");
            }
        }

        public ObservableCollection<Utente> PbListaGrid
        {
            get { return pbListaGrid; }
            set
            {
                pbListaGrid = value;
                OnPropertyChanged("PbListaGrid");
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The order matters here. Models exist before SvuotaCampi runs, and EditRuleOk is still
        /// null during SvuotaCampi. IsOkUtente therefore stays false through every setter, so
        /// RefreshDelegateCommand is not reached before InitDelegateCommand has set the commands
        /// up.
        /// </summary>
        public UCTabUtentiViewModel()
        {
            this.InitModels();
            this.SvuotaCampi();
            this.InitDelegateCommand();
        }

        #endregion

        #region Override


        /// <summary>
        /// Both completion events are subscribed before the model is registered with the base, so
        /// results of the loads started in Init reach these handlers.
        /// </summary>
        public override void InitModels()
        {
            this.model = new UtentiModel();
            this.model.OnGetElencoUtentiCompleted += this.model_OnGetElencoCompleted;
            this.model.OnGetElencoRuoliCompleted += this.model_OnGetRuoliCompleted;

            this.AddBaseModel(model);
            base.InitModels();
        }



        /// <summary>
        /// Marks the tab busy, creates a fresh grid controller and then starts both loads, with the
        /// user list request made using three empty arguments. semaforo is set to 2 to match the
        /// two completion handlers, each of which calls CheckInitCompleted.
        /// </summary>
        public override void Init()
        {
            IsBusy = true;
            QueryControllerUtenti= new QueryController();

            semaforo = 2;
            timestampTimer = DateTime.Now;
            model.GetElencoAsync("", "", "");
            model.GetElencoRuoliAsync();
        }

        /// <summary>
        /// Closes the tab and returns the selected user and the whole list under the REF_ keys.
        /// </summary>
        protected override void SelOperation()
        {
            this.CloseUserControl(new Dictionary<string, object> { { REF_UTENTE_SELECTED, pbRecScelto }, { REF_UTENTE_LIST, pbListaGrid } });
        }

        /// <summary>
        /// The same role collection instance feeds both the edit combo and the filter combo.
        /// </summary>
        private void model_OnGetRuoliCompleted(object sender, RuoliEventArgs pe)
        {
            CboEditRule = pe.Elenco;
            CboFiltroRule = pe.Elenco;
            this.CheckInitCompleted();
        }

        private void model_OnGetElencoCompleted(object sender, UtentiEventArgs pe)
        {
            // The list is wrapped in a new ObservableCollection, so the later Add and Remove calls
            // in SaveRecord and DeleteRecord show up in the grid.
            PbListaGrid = new ObservableCollection<Utente>(pe.Elenco);
            this.CheckInitCompleted();
        }

        /// <summary>
        /// Unhooks the handlers that InitModels subscribed.
        /// </summary>
        public override void DestroyModels()
        {
            this.model.OnGetElencoUtentiCompleted -= this.model_OnGetElencoCompleted;
            this.model.OnGetElencoRuoliCompleted -= this.model_OnGetRuoliCompleted;
            base.DestroyModels();
        }

        public override string GetLabel()
        {
            return this.GetLabel("UCTabUtenti");
        }

        public override void SetLabelNavBar()
        {
            this.LabelNavBar = this.GetLabelNavBar("UCTabUtenti");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        /// <summary>
        /// Resets the edit area to a new Utente with IdUsr 0, empty text, availability set to true
        /// and no role. It also turns both mode flags off and drops the selection, and clearing
        /// PbRecScelto clears SelectedItemInGrid as well.
        /// </summary>
        protected override void SvuotaCampi()
        {
            recToEdit = null;
            recToEdit = new Utente { IdUsr = 0 };
            EditDesc = "";
            EditPwd = "";
            EditDispon = true;
            EditRuleOk = null ;
            seEditRecord = false;
            seNewRecord = false;
            OnPropertyChanged("OkEditCodice");
            OnPropertyChanged("OkEditCampi");
            this.recordInCorso = null;
            PbRecScelto = null;
        }

        public override bool CanModify
        {
            get
            {
                // Editing needs a selected row and is blocked while an edit is already in
                // progress.
                return base.CanModify && pbRecScelto != null && !seEditRecord;
            }
        }

        public override bool CanPrint
        {
            // Printing is disabled for this tab whatever the base rules say; CanSearch below does
            // the same for searching.
            get { return false; }
        }

        private bool IsOkUtente
        {
            // Save validity requires a non-blank description and a chosen role; password and
            // availability are not checked.
            get { return !string.IsNullOrWhiteSpace(EditDesc) && EditRuleOk != null; }
        }

        public override bool CanSave
        {
            get { return base.CanSave && IsOkUtente ; }
        }

        public override bool CanSearch
        {
            get { return false; }
        }

        public override bool CanDelete
        {
            get
            {
                // Delete works from either the grid selection or the record under edit.
                return base.CanDelete && (PbRecScelto != null || recordInCorso != null);
            }
        }

        public override bool CanClearSearch
        {
            // Clear-search is offered once the controller holds a filtered collection.
            get { return this.QueryControllerUtenti.FilteredCollection != null; }
        }

        /// <summary>
        /// The fields are cleared first, which turns seNewRecord off, and only then is it set on.
        /// The two notifications tell bindings that the mode flags changed.
        /// </summary>
        public override void NewRecord()
        {
            this.SvuotaCampi();
            seEditRecord = false;
            seNewRecord = true;
            OnPropertyChanged("OkEditCodice");
            OnPropertyChanged("OkEditCampi");
        }

        public override void EditRecord()
        {
            if (pbRecScelto != null)
            {
                recordInCorso = pbRecScelto;
                recToEdit = new Utente { IdUsr = recordInCorso.IdUsr };
                EditDesc = pbRecScelto.UsrDesc;
                // The stored password is decoded for the edit field, and SaveRecord re-encodes it
                // when it updates the grid row.
                EditPwd = Crypt.DecodeVarChar(pbRecScelto.UsrPwd);
                EditDispon = pbRecScelto.UteDisp;
                // Looks the role up by id in the loaded role list, so EditRuleOk is the same
                // instance the combo holds. If no role matches, it stays null and CanSave is
                // false.
                if(pbRecScelto!=null) EditRuleOk = cboEditRule.FirstOrDefault(a => a.IdRuolo == pbRecScelto.UteIdRuolo);
                seEditRecord = true;
                seNewRecord = false;
                OnPropertyChanged("OkEditCodice");
                OnPropertyChanged("OkEditCampi");
            }
        }


        /// <summary>
        /// A null recordInCorso means insert; otherwise it is an update. Both paths copy the role
        /// id, the role object and RuoloVisib from EditRuleOk into recToEdit. The model returns a
        /// positive value on success, which for an insert is the new id. Zero or a negative value
        /// means failure, and that code is mapped to a localized message with each "|" turned into
        /// a line break.
        /// </summary>
        public override void SaveRecord()
        {
            int res;

            if (recordInCorso == null)
            {
                recToEdit.IdUsr = 0;
                recToEdit.UteIdRuolo = EditRuleOk.IdRuolo;
                recToEdit.UteClsRuolo = EditRuleOk;
                recToEdit.UteVisib = EditRuleOk.RuoloVisib;
                res = model.AddNew(recToEdit);
                if (res > 0)
                {
                    recToEdit.IdUsr = res;
                    recToEdit.UsrPwd = Crypt.EncodeVarChar(recToEdit.UsrPwd);
                    // The password is encoded on the working copy before it joins the list,
                    // matching how the other grid rows hold it.
                    PbListaGrid.Add(recToEdit);
                    if (seHaCercato)
                    {
                        FiltraRecord();
                    }
                }
            }
            else
            {
                recToEdit.UteIdRuolo = EditRuleOk.IdRuolo;
                recToEdit.UteClsRuolo = EditRuleOk;
                recToEdit.UteVisib = EditRuleOk.RuoloVisib;
                res = model.Update(recToEdit);
                if (res > 0)
                {
                    // The existing grid row is updated in place rather than replaced, so the list
                    // keeps the same object.
                    var r = PbListaGrid.FirstOrDefault(a => a.IdUsr == recToEdit.IdUsr);
                    if (r != null)
                    {
                        r.UsrDesc = recToEdit.UsrDesc;
                        r.UsrPwd = Crypt.EncodeVarChar(recToEdit.UsrPwd);
                        r.UteDisp = recToEdit.UteDisp;
                        r.UteVisib = recToEdit.UteVisib;
                        r.UteIdRuolo = recToEdit.UteIdRuolo;
                        r.UteClsRuolo = EditRuleOk;
                    }
                }
            }

            if (res > 0)
            {
                // On success the edit area is cleared, and if a search was run, filtering is
                // applied again.
                SvuotaCampi();
                if (seHaCercato)
                {
                    FiltraRecord();
                }
            }
            else
            {
                ShowMessage(LocRM.GetString(Utils.GetErrorMessage(res)).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        public override void DeleteRecord()
        {
            // Outside an edit, the grid selection becomes the record to delete; during an edit,
            // the record already being edited is kept.
            if ((recordInCorso == null || !seEditRecord) && PbRecScelto != null) recordInCorso = PbRecScelto;
            try
            {
                IDialogService dialogService = this.DialogService;
                // Deletion runs inside the dialog callback and only on Yes, reading recordInCorso
                // at the moment the callback fires. Here only a negative result counts as failure;
                // otherwise the row is removed from the list and the fields are cleared.
                dialogService.Show(LocRM.GetString("Elimina"), LocRM.GetString("ERR_UC_CONFIRM_DELETE"), MessageBoxButton.YesNo, MessageBoxImage.Question, (result) =>
                {
                    if (result.Equals(MessageBoxResult.Yes))
                    {
                        int res = this.model.DeleteRecord(recordInCorso.IdUsr);
                        if (res < 0) ShowMessage(LocRM.GetString(Utils.GetErrorMessage(res)).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Error);
                        else
                        {
                            PbListaGrid.Remove(recordInCorso);
                            SvuotaCampi();
                            if (seHaCercato)
                            {
                                FiltraRecord();
                            }
                        }
                    }
                });

            }
            catch (Exception ex)
            {
                // Errors raised while showing the dialog are logged, not rethrown.
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        public override void FiltraRecord()
        {
        }

        public override void ClearFilter()
        {
            this.QueryControllerUtenti.ClearFilter();

        }

        public override void PrintRecords()
        {
        }

        #region Delegates

        public delegate void NewEventHandler(object sender);

        #endregion

        #endregion
    }
}
