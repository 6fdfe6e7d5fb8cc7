/*
 * Drives a tab that lists Iva records in a grid and lets the user add, edit, delete and pick them.
 * Init asks the IvaModel for the list asynchronously, and that completion handler then requests
 * two lookup lists: electronic-invoice nature codes and RT departments. Their handlers fill
 * NaturaFattElettr and RepartoRTList and clear IsBusy. Edits go into a separate buffer, recToEdit,
 * which is filled from the selected row by EditRecord or emptied by SvuotaCampi. SaveRecord
 * inserts when recordInCorso is null and updates otherwise, then mirrors the result into
 * PbListaGrid. The seEditRecord and seNewRecord flags, set by NewRecord and EditRecord and cleared
 * by SvuotaCampi, drive the Can* button properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Mivora.Common.CommonObject;
using ObreTo.Service;
using System.Windows;
using ObreTo.Model;
using ObreTo.Utilities;
using DataGridFilterLibrary.Querying;


namespace ObreTo.ViewModel
{
    public class UCTabIvaViewModel : UserControlTabAbstractViewModel
    {
        #region --- Constants ---

        /// <summary>
        /// Module code returned by GetModuleCode.
        /// </summary>
        public const string MODULE_CODE = "mnuIva";

        /// <summary>
        /// Dictionary key for the chosen record in the result that SelOperation passes to
        /// CloseUserControl.
        /// </summary>
        public const string REF_IVA_SELECTED = "pbRecScelto";
        /// <summary>
        /// Dictionary key for the list copy in the same SelOperation result.
        /// </summary>
        public const string REF_IVA_LIST = "IvaList";

        #endregion

        #region --- Fields ---

        /// <summary>
        /// Grid record currently being edited or deleted; null means SaveRecord inserts a new
        /// record. IsCurrentDefaultIVA and IsUsedInDocument both read it.
        /// </summary>
        private Mivora.Common.CommonObject.Iva recordInCorso;

        /// <summary>
        /// Edit buffer bound through the Edit* properties; the grid object is touched only when
        /// SaveRecord copies values back.
        /// </summary>
        private Mivora.Common.CommonObject.Iva recToEdit = new Mivora.Common.CommonObject.Iva();

        private IvaModel model;
        #endregion

        #region --- Properties ---

        /// <summary>
        /// Backing field for PbListaGrid, the rows shown in the grid.
        /// </summary>
        private ObservableCollection<Mivora.Common.CommonObject.Iva> pbListaGrid;

        private List<Pair> naturaFattElettr;

        /// <summary>
        /// Backing field for PbRecScelto; SelOperation reads this field directly.
        /// </summary>
        private Mivora.Common.CommonObject.Iva pbRecScelto;

        private QueryController queryControllerIva;

        public QueryController QueryControllerIva
        {
            get { return queryControllerIva; }
            set
            {
                // The handler is detached from the old controller before replacing it, so a
                // discarded controller no longer calls BaseFilteringFinished.
                if (queryControllerIva != null)
                    queryControllerIva.FilteringFinished -= new System.EventHandler<EventArgs>(BaseFilteringFinished);
                queryControllerIva = value;
                if (queryControllerIva != null)
                    queryControllerIva.FilteringFinished += new System.EventHandler<EventArgs>(BaseFilteringFinished);
                OnPropertyChanged("QueryControllerIva");

            }
        }

        #endregion

        public override void Close()
        {
            // Unsubscribes and disposes the filter controller before the base class closes the
            // tab.
            if (queryControllerIva != null)
            {
                queryControllerIva.FilteringFinished -= new System.EventHandler<EventArgs>(BaseFilteringFinished);
                queryControllerIva.Dispose();
            }
            base.Close(); 
        }

        public override string GetLabel()
        {
            return LocRM.GetString("UCTabIva");
        }
        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("UCTabIva");
        }
        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }
        #region --- Public Properties ---

        public int EditIdRec
        {
            get { return recToEdit.IdIva; }
            set { recToEdit.IdIva = value; }
        }

        public string EditDesc
        {
            get { if (recToEdit == null) recToEdit = new Mivora.Common.CommonObject.Iva(); return recToEdit.IvaDesc; }
            set { if (recToEdit == null) recToEdit = new Mivora.Common.CommonObject.Iva();
            // AreFieldOk is captured before the change so RefreshDelegateCommand runs only when
            // the buffer's validity actually flips.
            var oldVal = recToEdit.AreFieldOk;
            recToEdit.IvaDesc = value; OnPropertyChanged("EditDesc"); if (oldVal != recToEdit.AreFieldOk) RefreshDelegateCommand(); }
        }

        public decimal EditPerc
        {
            get { if (recToEdit == null) recToEdit = new Mivora.Common.CommonObject.Iva(); return recToEdit.IvaPerc; }
            set { if (recToEdit == null) recToEdit = new Mivora.Common.CommonObject.Iva();
                var oldVal = recToEdit.AreFieldOk; 
                // OkEditCodiceFatturaElettr is also raised because it depends on IvaPerc being 0.
                recToEdit.IvaPerc = value; OnPropertyChanged("EditPerc"); OnPropertyChanged("OkEditCodiceFatturaElettr"); if (oldVal != recToEdit.AreFieldOk) RefreshDelegateCommand(); }

        }

        public Mivora.Common.CommonObject.Iva PbRecScelto
        {
            get { return pbRecScelto; }
            set
            {
                // Also pushes the value into SelectedItemInGrid, keeping the base class's grid
                // selection in step.
                pbRecScelto = value;
                SelectedItemInGrid = value;
                OnPropertyChanged("PbRecScelto");
            }
        }

        public Pair EditCodiceFatturaElettr
        {
            get
            {
                // Maps the stored code back to the Pair in NaturaFattElettr whose Value matches;
                // returns null when the code is blank or no pair matches.
                if (recToEdit != null && !String.IsNullOrWhiteSpace(recToEdit.NatCodiceFatturaElettr))
                    return NaturaFattElettr.Where(p => recToEdit.NatCodiceFatturaElettr.Equals(p.Value)).FirstOrDefault();
                else
                    return null;
            }
            set{ 

                if (value != null)
                {
                    // This flag means "the code changed", so commands are refreshed only on a real
                    // change.
                    var oldVal = recToEdit.NatCodiceFatturaElettr != value.Value;
                    recToEdit.NatCodiceFatturaElettr = value.Value;
                    OnPropertyChanged("EditCodiceFatturaElettr");
                    if(oldVal)
                        RefreshDelegateCommand();
                }
                else
                {
                    // Clearing refreshes commands only if a code was set before.
                    var oldVal = recToEdit.NatCodiceFatturaElettr != null;
                    recToEdit.NatCodiceFatturaElettr = null;
                    OnPropertyChanged("EditCodiceFatturaElettr");
                    if(oldVal)
                        RefreshDelegateCommand();
                }
            }
        }

        public Pair EditCodiceRepartoRT { 
            get
            {
                if (recToEdit != null && !String.IsNullOrWhiteSpace(recToEdit.RepartoRTValue))
                    return RepartoRTList.Where(p => recToEdit.RepartoRTValue.Equals(p.Value)).FirstOrDefault();
                else
                    return null;
            }
            set
            {
                if (value != null)
                {
                    // Same pattern as EditCodiceFatturaElettr, but the pair's Key is also stored
                    // as the department description.
                    var oldVal = (recToEdit.RepartoRTValue != value.Value);
                    recToEdit.RepartoRTValue = value.Value;
                    recToEdit.RepartoRTDesc = value.Key;
                    OnPropertyChanged("EditCodiceRepartoRT");
                    if (oldVal)
                        RefreshDelegateCommand();
                }
                else
                {
                    var oldVal = (recToEdit.RepartoRTValue != null);
                    recToEdit.RepartoRTValue = null;
                    recToEdit.RepartoRTDesc = null;
                    OnPropertyChanged("EditCodiceRepartoRT");
                    if (oldVal)
                        RefreshDelegateCommand();
                }
                // Raised on every set, whether a value or null was assigned.
                OnPropertyChanged("RepartoRT");
            }
        }

        public ObservableCollection<Mivora.Common.CommonObject.Iva> PbListaGrid
        {
            get { return pbListaGrid; }
            set
            {
                pbListaGrid = value;
                OnPropertyChanged("PbListaGrid");
            }
        }

        public List<Pair> NaturaFattElettr
        {
            get { return naturaFattElettr; }
            set
            {
                naturaFattElettr = value;
                OnPropertyChanged("NaturaFattElettr");
            }
        }

        public string EditRiferimentoNormativo
        {
            get { if (recToEdit == null) recToEdit = new Mivora.Common.CommonObject.Iva(); return recToEdit.RiferimentoNormativo; }
            set
            {
                // This setter does not call RefreshDelegateCommand, so changing this field alone
                // never re-evaluates the command states.
                if (recToEdit == null) recToEdit = new Mivora.Common.CommonObject.Iva();
                recToEdit.RiferimentoNormativo = value;
                OnPropertyChanged("EditRiferimentoNormativo");
            }
        }

        private List<Pair> repartoRTList;
        public List<Pair> RepartoRTList
        {
            get { return repartoRTList; }
            set
            {
                repartoRTList = value;
                OnPropertyChanged("RepartoRTList");
            }
        }

        #endregion

        #region --- Constructor ---

        public UCTabIvaViewModel()
        {
            // InitModels runs first so model exists before SvuotaCampi raises notifications, such
            // as CanModifyPerc, whose getter can reach IsUsedInDocument and model.
            InitModels();
            SvuotaCampi();            
            InitDelegateCommand();
        }

        #endregion

        #region --- METODI ---

        /// <summary>
        /// Subscribes to the three completion events; DestroyModels removes the same three
        /// handlers.
        /// </summary>
        public override void InitModels()
        {
            //creo tutti modelli usati da questo viewmodel
            model = new IvaModel();
            model.OnGetElencoCompleted += new IvaModel.IvaEventHandler(model_OnGetElencoCompleted);
            model.OnGetElencoFattElettrCompleted += new EventHandler(model_OnGetElencoFattElettrCompleted);
            model.OnGetElencoRepartiRTCompleted += new EventHandler(model_OnGetElencoRepartiRTCompleted);
            AddBaseModel(model);
            base.InitModels();
        }

        protected override void SelOperation()
        {
            // Returns the selected record and a new List copied from the grid collection.
            CloseUserControl(new Dictionary<string, object>{{REF_IVA_SELECTED,pbRecScelto},{REF_IVA_LIST,pbListaGrid.ToList()}});
        }


        protected override void LoadDataFromInput()
        {
            // Data loads only when the tab is in the Selected state.
            if (State == ViewModelState.Selected)
            {
                Init();
            }

        }

        public override void Init()
        {
            // A new controller is created on each Init; the property setter detaches the handler
            // from the previous one.
            QueryControllerIva = new QueryController();
            IsBusy = true;
            // IsBusy stays true until one of the lookup handlers clears it.
            model.GetElencoAsync("");

        }

        private void model_OnGetElencoCompleted(object sender, IvaEventArgs pe)
        {
            // Replaces the whole collection, then starts both lookup loads. Each lookup handler
            // sets IsBusy to false, so busy ends when the first of the two completes.
            PbListaGrid = new ObservableCollection<Mivora.Common.CommonObject.Iva>(pe.Elenco);
            model.GetElencoFattElettrAsync();
            model.GetElencoRepartiRTAsync();
        }

        private void model_OnGetElencoFattElettrCompleted(object sender, EventArgs e)
        {
            // The list arrives as the event sender; a direct cast throws if it is not a
            // List<Pair>.
            NaturaFattElettr = (List<Pair>)sender;
            IsBusy = false;
        }

        private void model_OnGetElencoRepartiRTCompleted(object sender, EventArgs e)
        {
            // Unlike the nature-code handler, a null or wrong-typed sender leaves an empty list.
            // The field is set directly, so the notification is raised by hand.
            repartoRTList = new List<Pair>();
            if(sender != null && sender is List<Pair>){
                repartoRTList = (List<Pair>)sender;
            }
            OnPropertyChanged("RepartoRTList");

            IsBusy = false;
        }

        public override void DestroyModels()
        {
            // A new delegate with the same target and method compares equal, so -= removes the
            // handler added in InitModels.
            model.OnGetElencoCompleted -= new IvaModel.IvaEventHandler(model_OnGetElencoCompleted);
            model.OnGetElencoFattElettrCompleted -= new EventHandler(model_OnGetElencoFattElettrCompleted);
            model.OnGetElencoRepartiRTCompleted -= new EventHandler(model_OnGetElencoRepartiRTCompleted);
            base.DestroyModels();
        }

        protected override void SvuotaCampi()
        {
            recToEdit = null;
            // A fresh buffer with id 0; the setters below then run so bindings and command states
            // update.
            recToEdit = new Mivora.Common.CommonObject.Iva() { IdIva = 0 };
            EditDesc = "";
            EditPerc = 0;
            EditCodiceFatturaElettr = null;
            EditRiferimentoNormativo = "";
            EditCodiceRepartoRT = null;

            // Leaves both edit and insert mode.
            seEditRecord = false;
            seNewRecord = false;

            OnPropertyChanged("OkEditCodice");
            OnPropertyChanged("OkEditCampi");
            OnPropertyChanged("OkEditCodiceFatturaElettr");
            OnPropertyChanged("CanModifyPerc");
            OnPropertyChanged("CanUndo");
            recordInCorso = null;
            // Clearing the selection also clears SelectedItemInGrid through the property setter.
            PbRecScelto = null;
        }

        #endregion


        #region --- Proprietà per visualizzare i pulsanti ---

        public override bool CanAddNew
        {
            // Adding is allowed only when not busy and not already editing or inserting.
            get { return !IsBusy && !seEditRecord && !seNewRecord && !seEditRecord; }
        }
        public override bool CanModify
        {
            // Modifying needs a selected row and no edit in progress.
            get { return !IsBusy && pbRecScelto != null && !seNewRecord && !seEditRecord; }
        }
        public bool CanModifyPerc
        {
            //Solo se non è usato in nessun documento
            get { return OkEditCampi && !IsUsedInDocument; }
        }
        public override bool CanPrint
        {
            get { return false; }
        }
        public override bool CanSave
        {
            get
            {
                // Save is refused while busy, when the buffer is null, or when AreFieldOk is
                // false.
                Boolean result = (recToEdit != null);
                if (result)
                {
                    result = recToEdit.AreFieldOk;
                }
                return (IsBusy ? false : result);
            }
        }
        /// <summary>
        /// Indica se l'IVA in edit è l'IVA Default
        /// </summary>
        public bool IsCurrentDefaultIVA
        {
            get
            {
                // True when the current user's IdAliqIva equals the record's id; false when there
                // is no user or no record in progress.
                if (Session.Instance.CurrentUser != null && recordInCorso!=null)
                {
                    return (Session.Instance.CurrentUser.IdAliqIva == recordInCorso.IdIva);
                }
                return false;
            }
        }
        /// <summary>
        /// Restituisce true se l'IVA è utilizzata in qualche documento
        /// </summary>
        public bool IsUsedInDocument
        {
            get
            {
                // Calls model.ExistDettaglioConIva on each read; a new record, with recordInCorso
                // null, always counts as unused.
                if (recordInCorso != null)
                    return model.ExistDettaglioConIva(recordInCorso.IdIva);
                return false;
            }
        }
        /// <summary>
        /// Indica se si può cercare un record
        /// </summary>
        public override bool CanSearch
        {
            get { return false; }
        }
        /// <summary>
        /// Indica se posso fare il reset di un record
        /// </summary>
        public override bool CanClearSearch
        {
            // True once the controller holds a filtered collection.
            get { return QueryControllerIva.FilteredCollection != null; }
        }
        public override bool CanDelete
        {
            // Delete also needs either a selected row or a record in progress.
            get { return base.CanDelete && (PbRecScelto != null || recordInCorso != null); }
        }

        public bool OkEditCodiceFatturaElettr
        {
            // The nature code can be edited only for a 0 rate: IvaPerc 0 gives true, and any other
            // value such as 22 gives false.
            get { return OkEditCampi && recToEdit.IvaPerc == 0; }
        }
        #endregion

        #region --- Metodi per gestire i pulsanti ---
        public override void NewRecord()
        {
            // SvuotaCampi already resets both flags and recordInCorso; insert mode is then
            // switched on.
            SvuotaCampi();
            seEditRecord = false;
            seNewRecord = true;
            recordInCorso = null;
            OnPropertyChanged("OkEditCodice");
            OnPropertyChanged("OkEditCampi");
            OnPropertyChanged("OkEditCodiceFatturaElettr");
            OnPropertyChanged("CanModifyPerc");
            // IsUsedInDocument is raised so bindings re-read it, now false because recordInCorso
            // is null.
            OnPropertyChanged("IsUsedInDocument");
            OnPropertyChanged("CanUndo");
        }

        public override void EditRecord()
        {
            if (pbRecScelto != null)
            {
                // The grid object itself is remembered, while the buffer is a new object holding
                // only the id.
                recordInCorso = PbRecScelto;

                recToEdit = new Mivora.Common.CommonObject.Iva()
                {                    
                    IdIva = recordInCorso.IdIva                    
                };
                // Fields are copied through the Edit* setters so change notifications and command
                // refreshes run.
                EditDesc = PbRecScelto.IvaDesc;
                EditPerc = PbRecScelto.IvaPerc;
                // Lookups are assigned only for non-blank codes; otherwise the fresh buffer keeps
                // a null code. Both lookup lists must already be loaded.
                if(!String.IsNullOrWhiteSpace(recordInCorso.NatCodiceFatturaElettr))
                    EditCodiceFatturaElettr = NaturaFattElettr.Where(p => recordInCorso.NatCodiceFatturaElettr.Equals(p.Value)).FirstOrDefault();
                
                EditRiferimentoNormativo = PbRecScelto.RiferimentoNormativo;
                if (!String.IsNullOrWhiteSpace(recordInCorso.RepartoRTValue))
                    EditCodiceRepartoRT = RepartoRTList.Where(p => recordInCorso.RepartoRTValue.Equals(p.Value)).FirstOrDefault();

                // Enter edit mode only after the buffer is filled.
                seEditRecord = true;
                seNewRecord = false;

                OnPropertyChanged("OkEditCodice");
                OnPropertyChanged("OkEditCampi");
                OnPropertyChanged("OkEditCodiceFatturaElettr");
                OnPropertyChanged("CanModifyPerc");
                OnPropertyChanged("IsUsedInDocument");
                OnPropertyChanged("CanUndo");

            }

        }

        public override void SaveRecord()
        {
            int result;
            if (this.recordInCorso == null)
            {
                // The id is forced to 0 for an insert; AddNew returns the new id when positive.
                recToEdit.IdIva = 0;
                result = model.AddNew(recToEdit);
                if (result > 0) {
                    recToEdit.IdIva = result;
                    // The buffer object itself goes into the grid. SvuotaCampi then assigns a new
                    // buffer, so the grid keeps this instance.
                    pbListaGrid.Add(recToEdit);
                }

            }
            else
            {
                // update
                result = model.Update(recToEdit);
                if (result > 0)
                {
                    // Values are copied onto the existing grid instance instead of replacing it,
                    // so the collection keeps the same object reference.
                    var ivaRicercato = PbListaGrid.Where(Ricerca => Ricerca.IdIva == recToEdit.IdIva).FirstOrDefault();
                    if(ivaRicercato != null){
                        ivaRicercato.IvaDesc = recToEdit.IvaDesc;
                        ivaRicercato.IvaPerc = recToEdit.IvaPerc;
                        ivaRicercato.NatCodiceFatturaElettr = recToEdit.NatCodiceFatturaElettr;
                        ivaRicercato.RiferimentoNormativo = recToEdit.RiferimentoNormativo;
                        ivaRicercato.RepartoRTValue = recToEdit.RepartoRTValue;
                        ivaRicercato.RepartoRTDesc = recToEdit.RepartoRTDesc;
                    }
                }
            }
            // A result of 0 or less counts as failure for both insert and update.
            if (result > 0)
            {
                SvuotaCampi();
                if (seHaCercato)
                {
                    // The filter is reapplied after a search, but FiltraRecord has an empty body
                    // here.
                    FiltraRecord();
                }
            }
            else
            {
                // The error code is mapped to a resource key, and any "|" in the text becomes a
                // line break.
                ShowMessage(LocRM.GetString(Mivora.Common.CommonObject.Utils.GetErrorMessage(result)).Replace("|", System.Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Hand);
            }

        }

        public override void DeleteRecord()
        {
            // Outside edit mode, or with nothing in progress, the delete targets the selected row.
            if ((recordInCorso == null || !seEditRecord) && PbRecScelto != null) recordInCorso = PbRecScelto;

            try
            {
                // The default-rate and in-use checks run before any confirmation is asked.
                if (IsCurrentDefaultIVA)
                {
                    ShowMessage(LocRM.GetString("ERR_DELETE_DEFAULT_IVA"), MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else if (IsUsedInDocument)
                {
                    ShowMessage(LocRM.GetString("ERR_DELETE_IVA_USED"), MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else
                {
                    // Deletion runs inside the dialog callback and only when the answer is Yes.
                    DialogService.Show(LocRM.GetString("Elimina"), LocRM.GetString("ERR_UC_CONFIRM_DELETE"),
                        MessageBoxButton.YesNo, MessageBoxImage.Question, (v) =>
                {
                    if (v.Equals(MessageBoxResult.Yes))
                    {
                        int result = model.DeleteRecord(recordInCorso.IdIva);
                        // Only a negative result is an error here; 0 or more is taken as success,
                        // unlike SaveRecord where 0 fails.
                        if (result < 0)
                            ShowMessage(LocRM.GetString(Mivora.Common.CommonObject.Utils.GetErrorMessage(result)).Replace("|", System.Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Hand);
                        else
                        {
                            //elimino anche eventuali record in memoria
                            PbListaGrid.Remove(recordInCorso);
                            // Resets the form and the selection after removing the row from the
                            // grid.
                            SvuotaCampi();
                            if (seHaCercato)
                            {
                                FiltraRecord();
                            }
                        }
                    }
                }
                    );
                }
                
            }
            catch (Exception ex)
            {
                // Any exception reaching this catch is logged through GoLog.Trace and not
                // rethrown.
                Session.Instance.GoLog.Trace(this, ex); 
            }
        }

        /// <summary>
        /// Annulla la selezione precedentente effettuata
        /// </summary>
        public override void ClearFilter()
        {
            // Delegates clearing to the filter controller created in Init.
            QueryControllerIva.ClearFilter();
        }
        /// <summary>
        /// Empty body, so the FiltraRecord calls after save and delete do nothing in this tab.
        /// </summary>
        public override void FiltraRecord()
        {
        }
        
        /// <summary>
        /// Empty body; CanPrint is always false, so printing is not offered.
        /// </summary>
        public override void PrintRecords()
        {
        }

        #endregion

    }
}
