/*
 * View model for the table of operations (OperazioniLav). It pairs a filterable grid with an edit
 * form for one record at a time. Init starts an asynchronous load through OperazLavModel, and the
 * completion handler fills PbListaGrid and clears IsBusy. Edits go into a separate recToEdit copy;
 * SaveRecord then inserts or updates through the model and mirrors the result in the grid. When
 * another control opens it in Wait state, double clicks toggle IsSelected on rows. The selection
 * handler collects the ticked rows in operazioniSelezionate, and SelOperation returns them to the
 * caller.
 */
using DataGridFilterLibrary.Querying;
using Microsoft.Win32;
using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.View;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;
using System.Windows;
using System.Windows.Threading;
using ObreTo.Model;
using System.ServiceModel;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// ViewModel per il controllo TipologieLav
    /// Operazioni di Lavorazione
    /// </summary>
    public class UCTabOperazLavViewModel : UserControlTabAbstractViewModel
    {
        #region const and structs

        /// <summary>
        /// Returned by GetModuleCode to identify this module to the base class.
        /// </summary>
        public const string MODULE_CODE = "mnuTipologie";
        public delegate void NewEventHandler(object sender);

        /// <summary>
        /// Key under which SelOperation hands the chosen operations back to the caller; the value
        /// is always a List&lt;OperazioniLav&gt;, even for a single choice.
        /// </summary>
        public const string REF_OPERAZIONE_LAV_SELECTED = "operazioneLavSelected";

        #endregion

        /// <summary>
        /// Proprietà filtro
        /// </summary>
        public DataGridFilterLibrary.Querying.QueryController QueryControllerOperazLav
        {
            get
            {
                return queryControllerOperazLav;
            }
            // Moves the FilteringFinished subscription from the old controller to the new one.
            // Init creates a new controller on every load, so without the detach the old
            // controller would keep calling BaseFilteringFinished.
            set
            {
                if (queryControllerOperazLav != null)
                    queryControllerOperazLav.FilteringFinished -= BaseFilteringFinished;

                queryControllerOperazLav = value;

                if (queryControllerOperazLav != null)
                    queryControllerOperazLav.FilteringFinished += BaseFilteringFinished;

                OnPropertyChanged("QueryControllerOperazLav");
            }
        }
        private DataGridFilterLibrary.Querying.QueryController queryControllerOperazLav;

        /// <summary>
        /// Verifica se è in fase di selezione di una operazione di lavorazione (logica della selezione multipla)
        /// </summary>
        public bool ShowSelectionColumn
        {
            get
            {
                // True only when a caller is waiting for a choice, the same condition SelOperation
                // needs to return anything.
                return (CallerState == ViewModelState.Wait);
            }
        }


        public override void Close()
        {
            // Detaches the handler before disposing, so a disposed controller cannot call back
            // into this view model.
            if (queryControllerOperazLav != null)
            {
                queryControllerOperazLav.FilteringFinished -= BaseFilteringFinished;
                queryControllerOperazLav.Dispose();
            }
            base.Close();
        }

        #region Properties


        public int EditIdRec
        {
            get
            {
                // Every Edit* accessor recreates recToEdit if it is null, so the form bindings
                // never read through a null record.
                if (recToEdit == null) { recToEdit = new Mivora.Common.CommonObject.OperazioniLav(); }
                return recToEdit.IdOperaz;
            }
            set
            {
                if (recToEdit == null) { recToEdit = new Mivora.Common.CommonObject.OperazioniLav(); }
                recToEdit.IdOperaz = value;
            }
        }

        public string EditDesc
        {
            get
            {
                if (recToEdit == null) { recToEdit = new Mivora.Common.CommonObject.OperazioniLav(); }
                return recToEdit.OperDesc;
            }
            set
            {
                if (recToEdit == null) { recToEdit = new Mivora.Common.CommonObject.OperazioniLav(); }
                // AreFieldOk is sampled before and after the change, and commands are refreshed
                // only when validity flips. For example, if clearing the description makes the
                // record invalid, the refresh lets the Save command turn itself off through
                // CanSave.
                bool old = recToEdit.AreFieldOk;
                recToEdit.OperDesc = value;
                OnPropertyChanged("EditDesc");
                if (old != recToEdit.AreFieldOk)
                    RefreshDelegateCommand();
            }
        }

        public decimal EditPrez
        {
            get
            {
                if (recToEdit == null) { recToEdit = new Mivora.Common.CommonObject.OperazioniLav(); }
                return recToEdit.OperPrez;
            }
            set
            {
                if (recToEdit == null) { recToEdit = new Mivora.Common.CommonObject.OperazioniLav(); }
                // Same validity-flip check as EditDesc, so a price change that makes the record
                // valid or invalid re-evaluates CanSave.
                bool old = recToEdit.AreFieldOk;
                recToEdit.OperPrez = value;
                OnPropertyChanged("EditPrez");
                if (old != recToEdit.AreFieldOk)
                    RefreshDelegateCommand();
            }
        }
      
        //Campo scelto dalla lista della PbListaGrid
        private Mivora.Common.CommonObject.OperazioniLav pbRecScelto;

        /// <summary>
        /// Vedo record scelto dalla tabella
        /// </summary>
        public Mivora.Common.CommonObject.OperazioniLav PbRecScelto
        {
            get
            {
                return pbRecScelto;
            }
            set
            {
                // Only the current record carries the PropertyChanged subscription: the old one is
                // detached before the swap. Setting SelectedItemInGrid also refreshes the commands
                // in the base class.
                if (pbRecScelto != null) {
                    pbRecScelto.PropertyChanged -= pbRecScelto_PropertyChanged;
                }
                pbRecScelto = value;
                SelectedItemInGrid = value;
                if (pbRecScelto != null) {
                    pbRecScelto.PropertyChanged += pbRecScelto_PropertyChanged;
                }
                OnPropertyChanged("PbRecScelto");
            }
        }

        void  pbRecScelto_PropertyChanged(object sender, PropertyChangedEventArgs e){
            // Reads pbRecScelto rather than sender; the two coincide because only the current
            // record is subscribed.
            if(e.PropertyName.Equals("IsSelected")){
                updateOperazioniSelezionate(pbRecScelto);
            }
        }


        /// <summary>
        /// Rows ticked during multi-selection. It is created on first use and read by SelOperation.
        /// </summary>
        private List<OperazioniLav> operazioniSelezionate;


        private void updateOperazioniSelezionate(OperazioniLav _op)
        {
            // A null record is ignored. Otherwise the list mirrors IsSelected: a true value adds
            // the record, a false value removes it.
            if (_op != null) {
                if(operazioniSelezionate == null){
                    operazioniSelezionate = new List<OperazioniLav>();
                }
                //se true --> se ho selezionato l'operazione la aggiungo alla lista delle operazioni selezionate
                if(_op.IsSelected){
                    // The Contains guard keeps a record from being added twice when IsSelected is
                    // raised repeatedly with true.
                    if(!operazioniSelezionate.Contains(_op)){
                        operazioniSelezionate.Add(_op);                    
                    }
                }else{// se false --> se ho deselezionato l'operazione la rimuovo dalla lista delle operazioni selezionate
                    if(operazioniSelezionate.Contains(_op)){
                        operazioniSelezionate.Remove(_op);
                    }
                }
            }
        }

        private ObservableCollection<Mivora.Common.CommonObject.OperazioniLav> pbListaGrid;

        /// <summary>
        /// Lista di record visualizzata nella tabella
        /// </summary>
        public ObservableCollection<Mivora.Common.CommonObject.OperazioniLav> PbListaGrid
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

        private Mivora.Common.CommonObject.OperazioniLav recToEdit = new Mivora.Common.CommonObject.OperazioniLav();
        private Mivora.Common.CommonObject.OperazioniLav recordInCorso;
        private OperazLavModel model;

        public UCTabOperazLavViewModel()
        {
            //Instanzio il model e aggiungo alla collection principale
            InitModels();

            // SvuotaCampi must run before InitDelegateCommand, because its property setters call
            // RefreshDelegateCommand while the commands are not yet built.
            SvuotaCampi();
            InitDelegateCommand();

            // Replaces the DoubleClickCommand built by InitDelegateCommand, so it must come after
            // that call. This version receives the clicked row as a parameter and is enabled
            // whenever the control is not busy.
            DoubleClickCommand = new DelegateCommand(o => DoubleClickOperationExtended(o), o => (!IsBusy));
        }

        public override void InitModels()
        {
            model = new OperazLavModel();
            // The handler is removed in DestroyModels. AddBaseModel then registers the model with
            // the base class.
            model.OnGetElencoCompleted += new OperazLavModel.OperazioniLavEventHandler(model_OnGetElencoCompleted);

            AddBaseModel(model);
            base.InitModels();
        }

        private void DoubleClickOperationExtended(object param)
        {
            // A parameter that is not an OperazioniLav is ignored.
            if(param != null && param is OperazioniLav){
                if (CanSel)
                {
                    // PbRecScelto is assigned before IsSelected is toggled so that the
                    // PropertyChanged subscription is already attached. The toggle then reaches
                    // updateOperazioniSelezionate: the first double click on a row adds it, the
                    // second removes it.
                    PbRecScelto = param as OperazioniLav;
                    PbRecScelto.IsSelected = !PbRecScelto.IsSelected;
                }
                else if (CanEdit)
                {
                    EditRecord();
                }
            }
        }

        protected override void LoadDataFromInput()
        {
            Init();
        }

        public override void Init()
        {
            // IsBusy stays true until model_OnGetElencoCompleted runs; an empty string is passed
            // as the filter to GetElencoAsync.
            IsBusy = true;
            QueryControllerOperazLav = new QueryController();
            model.GetElencoAsync("");
        }

        private void model_OnGetElencoCompleted(object sender, OperazioniLavEventArgs pe)
        {

            // Replaces the whole grid collection rather than merging. The previous selection list
            // is not touched here.
            PbListaGrid = new ObservableCollection<Mivora.Common.CommonObject.OperazioniLav>(pe.Elenco);
            IsBusy = false;
        }

        public override void DestroyModels()
        {
            // Removal works with a new delegate instance because delegates with the same target
            // and method compare equal.
            model.OnGetElencoCompleted -= new OperazLavModel.OperazioniLavEventHandler(model_OnGetElencoCompleted);
            base.DestroyModels();
        }

        /// <summary>
        /// Fine della selezione
        /// </summary>
        protected override void SelOperation()
        {
            Dictionary<string, object> operazioniScelte = null;
            // Returns something only when a caller is waiting and a current record exists.
            // Otherwise CloseUserControl receives null.
            if (CallerState == ViewModelState.Wait && PbRecScelto != null)
            {
                // If the user ticked A and B, the caller gets [A, B]. If nothing was ticked, it
                // gets a one-item list with the current record.
                if(operazioniSelezionate != null && operazioniSelezionate.Count > 0){
                    operazioniScelte = new Dictionary<string, object>(){{REF_OPERAZIONE_LAV_SELECTED, operazioniSelezionate}                };
                }else{
                    operazioniScelte = new Dictionary<string, object>(){
                        {REF_OPERAZIONE_LAV_SELECTED, new List<OperazioniLav>(){PbRecScelto}}
                    };
                }
            }

            CloseUserControl(operazioniScelte);
        }

        #region label manipulation

        public override string GetLabel()
        {
            return GetLabel("UCTabOperazLav");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar("UCTabOperazLav");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        #endregion


        protected override void SvuotaCampi()
        {
            // Starts from a fresh record with IdOperaz 0. EditDesc and EditPrez are assigned
            // through their setters so the bound fields are notified.
            recToEdit = null; recToEdit = new Mivora.Common.CommonObject.OperazioniLav() { IdOperaz = 0 };
            EditDesc = "";
            EditPrez = 0;
            seEditRecord = false;
            seNewRecord = false;
            OnPropertyChanged("OkEditCodice");
            OnPropertyChanged("OkEditCampi");
            OnPropertyChanged("CanUndo");
            recordInCorso = null;
            // Clearing recordInCorso makes the next SaveRecord an insert. Clearing PbRecScelto
            // detaches the IsSelected handler from the previous row.
            PbRecScelto = null;
        }

        #region Opzioni
        #endregion

        #region Opzioni

        /// <summary>
        /// Editing needs a selected row and no edit already in progress.
        /// </summary>
        public override bool CanModify { get { return base.CanModify && ((this.pbRecScelto != null)) && !seEditRecord; } }
        public override bool CanPrint { get { return false; } }

        public override bool CanSave
        {
            get
            {
                bool bok;
                bok = (recToEdit != null);
                if (bok)
                {
                    bok = recToEdit.AreFieldOk;
                }
                // Save is allowed only for a non-null record whose fields pass AreFieldOk, and
                // never while a load is running.
                return !IsBusy ? bok : false;
            }
        }

        public override bool CanSearch { get { return false; } }
        /// <summary>
        /// Deletion needs a target, either the selected row or the record being edited, plus the
        /// base checks, which also exclude new-record mode.
        /// </summary>
        public override bool CanDelete { get { return base.CanDelete && ((this.PbRecScelto != null) || (this.recordInCorso != null)); } }
        /// <summary>
        /// Depends on the controller's FilteredCollection, so it relies on Init having created
        /// QueryControllerOperazLav.
        /// </summary>
        public override bool CanClearSearch { get { return (QueryControllerOperazLav.FilteredCollection != null); } }

        #region Opzioni con pulsante destro
        #endregion

        #region Collegati al bottoni

        /// <summary>
        /// Comando (bind in xaml) per Add
        /// </summary>
        public override void NewRecord()
        {
            // After clearing, the flags switch the form to insert mode: OkEditCodice and
            // OkEditCampi become true and CanAddNew becomes false.
            SvuotaCampi();
            seEditRecord = false;
            seNewRecord = true;
            OnPropertyChanged("OkEditCodice");
            OnPropertyChanged("OkEditCampi");
            OnPropertyChanged("CanUndo");

        }
        /// <summary>
        /// Comando (bind in xaml) per la modifica
        /// </summary>
        public override void EditRecord()
        {
            if (pbRecScelto != null)
            {
                // recordInCorso keeps the grid row, while recToEdit is a new copy carrying the
                // same IdOperaz. Typing therefore never changes the grid row until a save
                // succeeds, and Undo (SvuotaCampi) simply discards the copy.
                recordInCorso = pbRecScelto;
                recToEdit = new Mivora.Common.CommonObject.OperazioniLav() { IdOperaz = recordInCorso.IdOperaz };
                EditDesc = pbRecScelto.OperDesc;
                EditPrez = pbRecScelto.OperPrez;
                seEditRecord = true;
                seNewRecord = false;
                OnPropertyChanged("OkEditCodice");
                OnPropertyChanged("OkEditCampi");
                OnPropertyChanged("CanUndo");
            }
        }
        /// <summary>
        /// Comando (bind in xaml) per il salvataggio 
        /// </summary>
        public override void SaveRecord()
        {
            int xret;
            //ho modificato il record corrente
            if (recordInCorso == null)
            {
                // With no record in progress, this is an insert. The model's positive return is
                // taken as the new id.
                recToEdit.IdOperaz = 0;
                xret = model.AddNew(recToEdit);
                if (xret > 0)
                {
                    recToEdit.IdOperaz = xret;
                    // The edited instance itself goes into the grid. SvuotaCampi then swaps in a
                    // fresh recToEdit, so the form never keeps editing the row it just added.
                    PbListaGrid.Add(recToEdit);
                }
            }
            else
            {
                // The update path looks up the grid row by IdOperaz and copies back only the
                // description and the price.
                xret = model.Update(recToEdit);
                if (xret > 0)
                {
                    var recInBase = PbListaGrid.Where(b => b.IdOperaz == recToEdit.IdOperaz).FirstOrDefault();
                    if (recInBase != null)
                    {
                        recInBase.OperDesc = recToEdit.OperDesc;
                        recInBase.OperPrez = recToEdit.OperPrez;
                    }
                }
            }

            // Only a positive result counts as success. Zero or a negative code is mapped by
            // Utils.GetErrorMessage to a resource key, and any '|' in the text becomes a line
            // break.
            if (xret > 0)
            {
                SvuotaCampi();
                if (seHaCercato)
                {
                    FiltraRecord();
                }
            }
            else
            {
                ShowMessage(LocRM.GetString(Utils.GetErrorMessage(xret)).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Comando (bind in xaml) per pulire il filtro e riparre da capo
        /// </summary>
        public override void ClearFilter()
        {
            QueryControllerOperazLav.ClearFilter();

        }

        /// <summary>
        /// Comando (bind in xaml) per ricercare filtrare la tabella principale
        /// </summary>
        public override void FiltraRecord()
        {
        }
        /// <summary>
        /// Comando (bind in xaml) per cancellazione record 
        /// </summary>
        public override void DeleteRecord()
        {
            // The target is the record being edited if an edit is in progress. Otherwise it is the
            // selected row.
            if ((recordInCorso == null || !seEditRecord) && PbRecScelto != null)
                recordInCorso = PbRecScelto;

            try
            {
                //Chieda conferma
                var service = DialogService;
                // The delete happens inside the dialog callback and only on Yes. Exceptions raised
                // while showing the dialog are logged through GoLog.Trace and not rethrown.
                service.Show(LocRM.GetString("Elimina"), LocRM.GetString("ERR_UC_CONFIRM_DELETE"),
                            MessageBoxButton.YesNo, MessageBoxImage.Error, (result =>
                            {
                                if (result.Equals(MessageBoxResult.Yes))
                                {
                                    var iresult = model.DeleteRecord(recordInCorso.IdOperaz);

                                    // Here only a negative result is an error, so zero counts as a
                                    // successful delete, unlike in SaveRecord.
                                    if (iresult < 0)
                                        ShowMessage(LocRM.GetString(Utils.GetErrorMessage(iresult)).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Hand);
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
                            })
                    );
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        /// <summary>
        /// Metodo lanciato dal pulsante stampa
        /// </summary>
        public override void PrintRecords()
        {
        }

        #endregion


        #endregion

    }

}
