/*
 * Drives a tab that lists payment methods, edits one method at a time and hands the selection back
 * to whoever opened it. The constructor subscribes to the model's three completion events, clears
 * the edit fields and sets up commands, but no data is loaded until LoadDataFromInput calls Init.
 * Init asks for the list, and when the list arrives the handler asks for the electronic-invoice
 * codes and the RT payment list, whose handlers clear IsBusy. Edits go into the scratch record
 * recToEdit through the Edit* properties. SaveRecord either inserts it or updates the matching
 * grid row, depending on whether recordInCorso is set; DeleteRecord removes the chosen row after a
 * confirmation.
 */
using DataGridFilterLibrary.Querying;
using Mivora.Common.CommonObject;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.View;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;

namespace ObreTo.ViewModel
{
    public class UCTabPagamentiViewModel : UserControlTabAbstractViewModel
    {
        #region Variabili Statiche

        /// <summary>
        /// Module code returned by GetModuleCode.
        /// </summary>
        public const string MODULE_CODE = "mnuPagamenti";

        /// <summary>
        /// Keys of the dictionary that SelOperation passes to CloseUserControl. LoadDataFromInput
        /// also looks for the Cliente and Fornitore keys in the input, checking only that they are
        /// present and ignoring their values.
        /// </summary>
        public const string REF_MODALITA_LIST = "ListaModalita";
        public const string REF_MODALITA_SELECTED = "ModalitaSelected";
        public const string REF_IS_CLIENTE = "Cliente";
        public const string REF_IS_FORNITORE = "Fornitore";
        #endregion

        #region Variabili Private

        /// <summary>
        /// The grid record being edited, or targeted by a delete. When it is null, SaveRecord
        /// inserts recToEdit as a new record instead of updating one.
        /// </summary>
        private ModalitaPagamento recordInCorso;
        private PagamentiModel model;
        private ObservableCollection<ModalitaPagamento> pbListaGrid;
        /// <summary>
        /// Scratch record that the Edit* properties read and write. EditRecord fills a new instance
        /// rather than the grid row, so the grid is untouched until a save succeeds.
        /// </summary>
        private ModalitaPagamento recToEdit = new ModalitaPagamento();
        private List<Pair> pagamentiFattElettr;
        private List<ModalitaPagamentoRT> pagamentiRTList;
        /// <summary>
        /// Current grid selection; its setter also mirrors the value into SelectedItemInGrid.
        /// </summary>
        private ModalitaPagamento pbRecScelto;
        /// <summary>
        /// Set from the input arguments and used by SelOperation to add the matching flag to the
        /// returned dictionary.
        /// </summary>
        private bool bIsCliente;
        private bool bIsFornitore;
        #endregion

        #region Proprietà QueryControllerPag
        private QueryController queryControllerPag;
        public QueryController QueryControllerPag
        {
            get
            {
                return queryControllerPag;
            }
            // Moves the FilteringFinished subscription from the old controller to the new one, so
            // only the current controller calls BaseFilteringFinished.
            set
            {
                if (queryControllerPag != null)
                    queryControllerPag.FilteringFinished -= BaseFilteringFinished;
                queryControllerPag = value;
                if (queryControllerPag != null)
                    queryControllerPag.FilteringFinished += BaseFilteringFinished;
                OnPropertyChanged("QueryControllerPag");
            }
        }
        #endregion

        #region Costruttori, Init e Destroy

        /// <summary>
        /// Models and their event handlers are wired first, then the fields are cleared, then the
        /// commands are created. Loading waits for LoadDataFromInput.
        /// </summary>
        public UCTabPagamentiViewModel()
        {
            InitModels();
            SvuotaCampi();
            InitDelegateCommand();
        }

        /// <summary>
        /// Subscribes the three completion handlers that drive the loading chain before registering
        /// the model with the base class. DestroyModels removes the same three.
        /// </summary>
        public override void InitModels()
        {
            model = new PagamentiModel();
            model.OnGetElencoCompleted += model_OnGetElencoCompleted;
            model.OnGetElencoFattElettrCompleted += model_OnGetElencoFattElettrCompleted;
            model.OnGetElencoRTCompleted += model_OnGetElencoRTCompleted;
            AddBaseModel(model);
            base.InitModels();
        }

        /// <summary>
        /// Starts the loading chain with an empty string argument and marks the tab busy until a
        /// lookup handler finishes.
        /// </summary>
        public override void Init()
        {
            QueryControllerPag = new QueryController();
            IsBusy = true;
            model.GetElencoAsync("");
        }

        /// <summary>
        /// Works on the field rather than the property, so the controller is unhooked and disposed
        /// without raising PropertyChanged.
        /// </summary>
        public override void Close()
        {
            if (queryControllerPag != null)
            {
                queryControllerPag.FilteringFinished -= BaseFilteringFinished;
                queryControllerPag.Dispose();
            }
            base.Close();
        }

        /// <summary>
        /// Always returns the chosen record, which may be null, together with the whole list.
        /// Cliente is checked first, so when both flags are set only the Cliente key is sent.
        /// </summary>
        protected override void SelOperation()
        {
            if (bIsCliente)
                CloseUserControl(new Dictionary<string, object> 
                { 
                    { REF_MODALITA_SELECTED, PbRecScelto },
                    { REF_MODALITA_LIST, PbListaGrid },
                    { REF_IS_CLIENTE, bIsCliente }
                });
            else if (bIsFornitore)
                CloseUserControl(new Dictionary<string, object> 
                { 
                    { REF_MODALITA_SELECTED, PbRecScelto },
                    { REF_MODALITA_LIST, PbListaGrid },
                    { REF_IS_FORNITORE, bIsFornitore }
                });
            else
                CloseUserControl(new Dictionary<string, object> 
                { 
                    { REF_MODALITA_SELECTED, PbRecScelto },
                    { REF_MODALITA_LIST, PbListaGrid }
                });
        }

        #endregion

        #region Eventi Model

        /// <summary>
        /// Replaces the grid collection with the loaded list, then starts both lookup loads. The
        /// EditCodiceFatturaElettr and EditCodicePagamentoRT getters and EditRecord search these
        /// lookups.
        /// </summary>
        private void model_OnGetElencoCompleted(object sender, ModalitaPagamentoEventArgs pe)
        {
            PbListaGrid = new ObservableCollection<ModalitaPagamento>(pe.Elenco);
            model.GetElencoFattElettrAsync();
            model.GetElencoRTAsync();
        }

        /// <summary>
        /// The model passes the loaded list as the sender, so it is cast here. Each of the two
        /// lookup handlers clears IsBusy, so the tab stops being busy as soon as the first one
        /// completes, not after both.
        /// </summary>
        private void model_OnGetElencoFattElettrCompleted(object sender, EventArgs e)
        {
            PagamentiFattElettr = (List<Pair>)sender;
            IsBusy = false;
        }
        private void model_OnGetElencoRTCompleted(object sender, EventArgs e)
        {
            PagamentiRTList = (List<ModalitaPagamentoRT>)sender;
            IsBusy = false;
        }

        /// <summary>
        /// Mirror of InitModels: removes the handlers that were added there.
        /// </summary>
        public override void DestroyModels()
        {
            model.OnGetElencoCompleted -= model_OnGetElencoCompleted;
            model.OnGetElencoFattElettrCompleted -= model_OnGetElencoFattElettrCompleted;
            model.OnGetElencoRTCompleted -= model_OnGetElencoRTCompleted;
            base.DestroyModels();
        }

        #endregion

        #region Funzioni Generali

        public override string GetLabel()
        {
            return GetLabel("UCTabPagamenti");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar("UCTabPagamenti");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        #endregion

        #region Funzioni di Servizio

        /// <summary>
        /// Replaces recToEdit before calling the setters, so they write into the fresh instance.
        /// Nulling recordInCorso makes the next save an insert, and nulling PbRecScelto also
        /// empties the grid selection.
        /// </summary>
        protected override void SvuotaCampi()
        {
            recToEdit = null;
            recToEdit = new ModalitaPagamento { IdRec = 0 };
            EditDesc = "";
            EditNrRate = 0;
            EditGgRata1 = 0;
            EditGgTraRate = 0;
            EditMesComm = false;
            EditFineMese = false;
            EditPagRiBa = false;
            EditStampaIban = false;
            EditCodiceFatturaElettr = null;
            EditCodicePagamentoRT = null;
            seEditRecord = seNewRecord = false;
            OnPropertyChanged("OkEditCodice");
            OnPropertyChanged("OkEditCampi");
            OnPropertyChanged("CanUndo");
            recordInCorso = null;
            PbRecScelto = null;
        }

        /// <summary>
        /// Both flags can end up true. Init is called here, so the list is requested only once the
        /// input arguments are known.
        /// </summary>
        protected override void LoadDataFromInput()
        {
            if (InputArguments.ContainsKey(REF_IS_CLIENTE))
            {
                bIsCliente = true;
            }
            if (InputArguments.ContainsKey(REF_IS_FORNITORE))
            {
                bIsFornitore = true;
            }
            Init();
        }
        #endregion

        #region Proprietà Campi

        /// <summary>
        /// Every Edit* getter recreates recToEdit if it is null, but the setters write to it
        /// directly and expect it to exist.
        /// </summary>
        public int EditIdRec
        {
            get
            {
                if (recToEdit == null)
                    recToEdit = new ModalitaPagamento();
                return recToEdit.IdRec;
            }
            set
            {
                recToEdit.IdRec = value;
            }
        }

        public string EditDesc
        {
            get
            {
                if (recToEdit == null)
                    recToEdit = new ModalitaPagamento();
                return recToEdit.PagDesc;
            }
            set
            {
                // IsOk is read before and after the change, so commands refresh when validity
                // flips or the value differs. For example, typing the first character of an empty
                // description can turn IsOk from false to true and enable Save.
                bool oldVal = IsOk;
                bool oldChanged = recToEdit.PagDesc != value;
                recToEdit.PagDesc = value;
                OnPropertyChanged("EditDesc");
                if (oldVal != IsOk || oldChanged) RefreshDelegateCommand();
            }
        }

        /// <summary>
        /// RegularExpressionAttribute tests the value's string form and needs the whole string to
        /// match, so this accepts 0 to 99; 100 or a negative number fails and reports the
        /// ruleNrRate message key.
        /// </summary>
        [RegularExpression(@"\d{0,2}", ErrorMessage = "ruleNrRate")]
        public int EditNrRate
        {
            get
            {
                if (recToEdit == null)
                    recToEdit = new ModalitaPagamento();
                return recToEdit.PagNrRate;
            }
            set
            {
                bool oldVal = IsOk;
                bool oldChanged = !(recToEdit.PagNrRate == value);
                recToEdit.PagNrRate = value;
                OnPropertyChanged("EditNrRate");
                if (oldVal != IsOk || oldChanged) RefreshDelegateCommand();
            }
        }

        /// <summary>
        /// Same check with up to three digits: 0 to 999 for the days before the first instalment.
        /// </summary>
        [RegularExpression(@"\d{0,3}", ErrorMessage = "ruleGgRata1")]
        public int EditGgRata1
        {
            get
            {
                if (recToEdit == null)
                    recToEdit = new ModalitaPagamento();
                return recToEdit.PagGgRata1;
            }
            set
            {
                bool oldVal = IsOk;
                bool oldChanged = !(recToEdit.PagGgRata1 == value);
                recToEdit.PagGgRata1 = value;
                OnPropertyChanged("EditGgRata1");
                if (oldVal != IsOk || oldChanged) RefreshDelegateCommand();
            }
        }

        /// <summary>
        /// Same three-digit range, 0 to 999, for the days between instalments.
        /// </summary>
        [RegularExpression(@"\d{0,3}", ErrorMessage = "ruleGgTraRate")]
        public int EditGgTraRate
        {
            get
            {
                if (recToEdit == null)
                    recToEdit = new ModalitaPagamento();
                return recToEdit.PagGgTraRate;
            }
            set
            {
                bool oldVal = IsOk;
                bool oldChanged = !(recToEdit.PagGgTraRate == value);
                recToEdit.PagGgTraRate = value;
                OnPropertyChanged("EditGgTraRate");
                if (oldVal != IsOk || oldChanged) RefreshDelegateCommand();
            }
        }

        /// <summary>
        /// The boolean setters do not compare IsOk; they refresh commands only when the stored
        /// value actually changes.
        /// </summary>
        public bool EditMesComm
        {
            get
            {
                if (recToEdit == null)
                    recToEdit = new ModalitaPagamento();
                return recToEdit.PagMeseComm;
            }
            set
            {
                bool oldChanged = !(recToEdit.PagMeseComm == value);
                recToEdit.PagMeseComm = value;
                OnPropertyChanged("EditMesComm");
                if (oldChanged) RefreshDelegateCommand();
            }
        }

        public bool EditFineMese
        {
            get
            {
                if (recToEdit == null)
                    recToEdit = new ModalitaPagamento();
                return recToEdit.PagFineMese;
            }
            set
            {
                bool oldChanged = !(recToEdit.PagFineMese == value);
                recToEdit.PagFineMese = value;
                OnPropertyChanged("EditFineMese");
                if (oldChanged) RefreshDelegateCommand();
            }
        }

        public bool EditPagRiBa
        {
            get
            {
                if (recToEdit == null)
                    recToEdit = new ModalitaPagamento();
                return recToEdit.PagRiBa;
            }
            set
            {
                bool oldChanged = !(recToEdit.PagRiBa == value);
                recToEdit.PagRiBa = value;
                OnPropertyChanged("EditPagRiBa");
                if (oldChanged) RefreshDelegateCommand();
            }
        }
        /// <summary>
        /// Stored as a string flag. Null, blank or "1" reads as true, and any other value, such as
        /// "0", reads as false. So a record with no value prints the IBAN by default.
        /// </summary>
        public bool EditStampaIban
        {
            get
            {
                if (recToEdit == null)
                    recToEdit = new ModalitaPagamento();
                return string.IsNullOrWhiteSpace(recToEdit.MustShowInPrint) || "1".Equals(recToEdit.MustShowInPrint);
            }
            set
            {
                // The change test uses the same reading as the getter. Setting true on a record
                // holding null therefore counts as no change, even though "1" is then written.
                bool oldChanged = !((string.IsNullOrWhiteSpace(recToEdit.MustShowInPrint) || "1".Equals(recToEdit.MustShowInPrint)) == value);
                recToEdit.MustShowInPrint = value ? "1" : "0";
                OnPropertyChanged("EditStampaIban");
                if (oldChanged) RefreshDelegateCommand();
            }
        }
        /// <summary>
        /// The record stores only the code. The getter maps it back to the Pair in
        /// PagamentiFattElettr whose Value equals it, giving null when nothing is stored or nothing
        /// matches. It needs that list to be loaded whenever a code is stored.
        /// </summary>
        public Pair EditCodiceFatturaElettr
        {
            get
            {
                if (recToEdit != null && !string.IsNullOrWhiteSpace(recToEdit.PagCodiceFatturaElettr))
                    return PagamentiFattElettr.Where(p => recToEdit.PagCodiceFatturaElettr.Equals(p.Value)).FirstOrDefault();
                else
                    return null;
            }
            set
            {
                // Only Pair.Value is kept; null clears the stored code.
                if (value != null)
                {
                    bool oldChanged = recToEdit.PagCodiceFatturaElettr != value.Value;
                    recToEdit.PagCodiceFatturaElettr = value.Value;
                    OnPropertyChanged("EditCodiceFatturaElettr");
                    if (oldChanged) RefreshDelegateCommand();
                }
                else
                {
                    bool oldChanged = recToEdit.PagCodiceFatturaElettr != null;
                    recToEdit.PagCodiceFatturaElettr = null;
                    OnPropertyChanged("EditCodiceFatturaElettr");
                    if (oldChanged) RefreshDelegateCommand();
                }
            }
        }
        /// <summary>
        /// Returns the entry of PagamentiRTList with the same PagRTCode, not the object held in the
        /// record, so the value given to the view comes from that list.
        /// </summary>
        public ModalitaPagamentoRT EditCodicePagamentoRT
        {
            get
            {
                if (recToEdit != null && recToEdit.ModalitaPagamentoRT != null)
                    return PagamentiRTList.Where(p => recToEdit.ModalitaPagamentoRT.PagRTCode.Equals(p.PagRTCode)).FirstOrDefault();
                else
                    return null;
            }
            set
            {
                if (value != null)
                {
                    // The change test compares object references, not codes.
                    bool oldChanged = recToEdit.ModalitaPagamentoRT != value;
                    recToEdit.ModalitaPagamentoRT = value;
                    OnPropertyChanged("EditCodicePagamentoRT");
                    if (oldChanged) RefreshDelegateCommand();
                }
                else
                {
                    bool oldChanged = recToEdit.ModalitaPagamentoRT != null;
                    recToEdit.ModalitaPagamentoRT = null;
                    OnPropertyChanged("EditCodicePagamentoRT");
                    if (oldChanged) RefreshDelegateCommand();
                }
            }
        }
        public ModalitaPagamento PbRecScelto
        {
            get
            {
                return pbRecScelto;
            }
            set
            {
                pbRecScelto = value;
                SelectedItemInGrid = value;
                OnPropertyChanged("PbRecScelto");
            }
        }

        public ObservableCollection<ModalitaPagamento> PbListaGrid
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

        public List<Pair> PagamentiFattElettr
        {
            get
            {
                return pagamentiFattElettr;
            }
            set
            {
                pagamentiFattElettr = value;
                OnPropertyChanged("PagamentiFattElettr");
            }
        }

        public List<ModalitaPagamentoRT> PagamentiRTList
        {
            get
            {
                return pagamentiRTList;
            }
            set
            {
                pagamentiRTList = value;
                OnPropertyChanged("PagamentiRTList");
            }
        }

        #endregion

        #region DelegateCommand

        /// <summary>
        /// Modify needs a selected row and no edit already in progress.
        /// </summary>
        public override bool CanModify
        {
            get { return base.CanModify && pbRecScelto != null && !seEditRecord; }
        }

        /// <summary>
        /// Printing is disabled for this tab.
        /// </summary>
        public override bool CanPrint
        {
            get { return false; }
        }

        /// <summary>
        /// Valid when the description is not blank and the record's own AreFieldOk check passes.
        /// </summary>
        private bool IsOk
        {
            get
            {
                if (recToEdit == null)
                    recToEdit = new ModalitaPagamento();
                return !string.IsNullOrWhiteSpace(recToEdit.PagDesc) && recToEdit.AreFieldOk;
            }
        }

        /// <summary>
        /// Save is also blocked while loading is in progress.
        /// </summary>
        public override bool CanSave
        {
            get
            {
                return !IsBusy && IsOk;
            }
        }

        public override bool CanSearch
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Clearing the search is offered only once the query controller has produced a filtered
        /// collection.
        /// </summary>
        public override bool CanClearSearch
        {
            get
            {
                return QueryControllerPag.FilteredCollection != null;
            }
        }

        /// <summary>
        /// Delete accepts either the grid selection or the record being edited, matching how
        /// DeleteRecord picks its target.
        /// </summary>
        public override bool CanDelete
        {
            get { return base.CanDelete && (PbRecScelto != null || recordInCorso != null); }
        }

        /// <summary>
        /// SvuotaCampi already resets both mode flags; this then switches to new-record mode and
        /// repeats the notifications after the change.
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
        /// Copies the selected row field by field into a new recToEdit with the same IdRec.
        /// recordInCorso keeps pointing at the grid instance so SaveRecord later updates the right
        /// row.
        /// </summary>
        public override void EditRecord()
        {
            if (pbRecScelto != null)
            {
                recordInCorso = pbRecScelto;
                recToEdit = new ModalitaPagamento { IdRec = recordInCorso.IdRec };
                EditDesc = recordInCorso.PagDesc;
                EditNrRate = recordInCorso.PagNrRate;
                EditGgRata1 = recordInCorso.PagGgRata1;
                EditGgTraRate = recordInCorso.PagGgTraRate;
                EditMesComm = recordInCorso.PagMeseComm;
                EditFineMese = recordInCorso.PagFineMese;
                EditPagRiBa = recordInCorso.PagRiBa;
                // Uses the same reading of the print flag as EditStampaIban.
                EditStampaIban = string.IsNullOrWhiteSpace(recordInCorso.MustShowInPrint) || "1".Equals(recordInCorso.MustShowInPrint);
                // The lookup assignments run only when the source record holds a code; otherwise
                // the lookup fields of the new recToEdit stay as the constructor left them.
                if (!string.IsNullOrWhiteSpace(recordInCorso.PagCodiceFatturaElettr))
                {
                    EditCodiceFatturaElettr = PagamentiFattElettr.Where(p => recordInCorso.PagCodiceFatturaElettr.Equals(p.Value)).FirstOrDefault();
                }
                if (recordInCorso.ModalitaPagamentoRT != null && recordInCorso.ModalitaPagamentoRT.PagRTCode != null)
                {
                    EditCodicePagamentoRT = PagamentiRTList.Where(p => recordInCorso.ModalitaPagamentoRT.PagRTCode.Equals(p.PagRTCode)).FirstOrDefault();
                }
                seEditRecord = true;
                seNewRecord = false;
                OnPropertyChanged("OkEditCodice");
                OnPropertyChanged("OkEditCampi");
                OnPropertyChanged("CanUndo");
            }
        }

        /// <summary>
        /// Result &gt; 0 means success, and on insert it is the new id. For example, if AddNew
        /// returns 42, recToEdit gets IdRec 42 and is added to the grid. SvuotaCampi then replaces
        /// recToEdit, so later edits do not touch the added row.
        /// </summary>
        public override void SaveRecord()
        {
            int result;
            if (recordInCorso == null)
            {
                recToEdit.IdRec = 0;
                result = model.AddNew(recToEdit);
                if (result > 0)
                {
                    recToEdit.IdRec = result;
                    PbListaGrid.Add(recToEdit);
                }
            }
            else
            {
                result = model.Update(recToEdit);
                if (result > 0)
                {
                    // The grid row is found by IdRec and updated in place rather than replaced, so
                    // the collection keeps the same object.
                    var campo = PbListaGrid.Where(Ricerca => Ricerca.IdRec == recToEdit.IdRec).FirstOrDefault();
                    if (campo != null)
                    {
                        campo.PagDesc = recToEdit.PagDesc;
                        campo.PagNrRate = recToEdit.PagNrRate;
                        campo.PagGgRata1 = recToEdit.PagGgRata1;
                        campo.PagGgTraRate = recToEdit.PagGgTraRate;
                        campo.PagMeseComm = recToEdit.PagMeseComm;
                        campo.PagFineMese = recToEdit.PagFineMese;
                        campo.PagRiBa = recToEdit.PagRiBa;
                        campo.MustShowInPrint = recToEdit.MustShowInPrint;
                        campo.PagCodiceFatturaElettr = recToEdit.PagCodiceFatturaElettr;
                        campo.ModalitaPagamentoRT = recToEdit.ModalitaPagamentoRT;
                    }
                }
            }
            // Any result of zero or below is an error code. It is mapped to a resource key, and
            // each "|" in the localized text becomes a line break.
            if (result > 0)
            {
                SvuotaCampi();
                if (seHaCercato)
                {
                    FiltraRecord();
                }
            }
            else
            {
                ShowMessage(LocRM.GetString(Utils.GetErrorMessage(result)).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        public override void ClearFilter()
        {
            QueryControllerPag.ClearFilter();
        }

        public override void FiltraRecord()
        {
        }

        /// <summary>
        /// Unless an edit is in progress, the current grid selection becomes the target. The delete
        /// itself runs in the dialog callback and only on Yes. Here only a negative result is an
        /// error, so zero counts as success, unlike SaveRecord.
        /// </summary>
        public override void DeleteRecord()
        {
            if ((recordInCorso == null || !seEditRecord) && PbRecScelto != null)
                recordInCorso = PbRecScelto;
            try
            {
                DialogService.Show(LocRM.GetString("Elimina"), LocRM.GetString("ERR_UC_CONFIRM_DELETE"), MessageBoxButton.YesNo, MessageBoxImage.Question,
                result =>
                { 
                    if (result.Equals(MessageBoxResult.Yes))
                    {
                        int res = model.DeleteRecord(recordInCorso.IdRec);
                        if (res < 0)
                            ShowMessage(LocRM.GetString(Utils.GetErrorMessage(res)).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Error);
                        else
                        {
                            // Removes by reference; this works because recordInCorso holds the
                            // grid instance taken from PbRecScelto, not a copy.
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
                // Exceptions raised within the Show call are logged and not rethrown.
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        public override void PrintRecords()
        {
        }
        
        #endregion
    }
}
