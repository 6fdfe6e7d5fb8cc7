/*
 * Drives a grid-and-form tab for Categoria records. The constructor wires up the model and clears
 * the form. Init then sets IsBusy, creates the query controller and requests the list, and the
 * model's completion event fills PbListaGrid and clears IsBusy. Edits go into the recToEdit
 * buffer, while recordInCorso holds the grid row being edited and stays null for a new record.
 * SaveRecord and DeleteRecord call the model synchronously and update the grid in place, then
 * reset through SvuotaCampi on success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Mivora.Common.CommonObject;
using System.Collections.ObjectModel;
using System.Windows;
using ObreTo.ViewModel;
using System.Windows.Controls.Primitives;
using DataGridFilterLibrary.Querying;
using ObreTo.Utilities;
using ObreTo.Model;
using ObreTo.View;
using ObreTo.Service;

namespace ObreTo.ViewModel
{
    public class UCTabCategMagViewModel : UserControlTabAbstractViewModel
    {

        #region Public

        #region New
        public delegate void NewEventHandler(object sender);
        #endregion New

        public const string MODULE_CODE = "mnuCategorie";

        /// <summary>
        /// Grid row being edited or about to be deleted; while it is null, SaveRecord inserts
        /// rather than updates.
        /// </summary>
        private Mivora.Common.CommonObject.Categoria recordInCorso = null;

        /// <summary>
        /// Edit buffer behind EditIdRec, EditDesc and EditCodi. It is replaced with a fresh object
        /// on every reset, so an object already added to the grid is not changed by later typing.
        /// </summary>
        private Mivora.Common.CommonObject.Categoria recToEdit = new Mivora.Common.CommonObject.Categoria();

        //Models.
        private CategMagModel model;

        //Propriet√† Binding.
        private ObservableCollection<Mivora.Common.CommonObject.Categoria> pbListaGrid;
        /// <summary>
        /// Current grid selection; setting it through PbRecScelto also updates SelectedItemInGrid.
        /// </summary>
        private Mivora.Common.CommonObject.Categoria pbRecScelto;

        //Query Builder
        private QueryController queryControllerCatMag;
        public QueryController QueryControllerCatMag
        {
            get { return queryControllerCatMag; }
            // Moves the handler from the old controller to the new one, so replacing the
            // controller, as Init does, never leaves two controllers calling
            // BaseFilteringFinished.
            set
            {
                //Faccio detach dell'evento old
                if (queryControllerCatMag != null)
                    queryControllerCatMag.FilteringFinished -= BaseFilteringFinished;

                queryControllerCatMag = value;

                //Aggancio nuovo evento
                if (queryControllerCatMag != null)
                    queryControllerCatMag.FilteringFinished += BaseFilteringFinished;

                OnPropertyChanged("QueryControllerCatMag");
            }
        }
        #endregion Public

        #region constructors

        /// <summary>
        /// Sets up the model subscription, an empty edit buffer and the commands; loading the list
        /// waits until Init is called.
        /// </summary>
        public UCTabCategMagViewModel()
        {
            InitModels();
            SvuotaCampi();
            InitDelegateCommand();
        }
        #endregion constructors

        #region Public

        #region Override

        public override void Close()
        {
            // Detaches and disposes the query controller before the base close; the null check
            // covers a tab closed before Init created one.
            if (queryControllerCatMag != null)
            {
                queryControllerCatMag.FilteringFinished -= BaseFilteringFinished;
                queryControllerCatMag.Dispose();
            }
            base.Close();
        }

        #endregion Override

        #region Model

        public override void InitModels()
        {
            // The handler is subscribed before any list request can be made; DestroyModels removes
            // the same handler.
            model = new CategMagModel();
            model.OnGetElencoCompleted += model_OnGetElencoCompleted;
            AddBaseModel(model);
            base.InitModels();
        }

        /// <summary>
        /// Inizializzazione generale del ViewModel
        /// </summary>
        public override void Init()
        {
            // Cleared only by model_OnGetElencoCompleted, so the busy state lasts until the list
            // event arrives; while it is set, CanSave is false.
            IsBusy = true;//mostro il wait message
            QueryControllerCatMag = new QueryController();
            // Both arguments are passed as empty strings.
            model.GetElencoAsync("", "");
        }

        /// <summary>
        /// Caricamento lista
        /// </summary>
        /// <param name="pe">elenco dei record restituito dal DB</param>
        private void model_OnGetElencoCompleted(object sender, CategMagEventArgs pe)
        {
            // Builds a new collection from the returned records, replacing any earlier one and
            // raising PbListaGrid for the binding.
            PbListaGrid = new ObservableCollection<Mivora.Common.CommonObject.Categoria>(pe.Elenco);
            IsBusy = false;
        }

        public override void DestroyModels()
        {
            model.OnGetElencoCompleted -= model_OnGetElencoCompleted;
            base.DestroyModels();
        }

        #endregion Model

        #region DelegateCommand

        /// <summary>
        /// Tasto OK, chiude lo user control
        /// </summary>

        protected override void SelOperation()
        {
            CloseUserControl(null);
        }

        #endregion DelegateCommand

        #region Misc

        /// <summary>
        /// Restituisce la Label da utilizzare per questo UC
        /// </summary>
        /// <returns></returns>
        public override string GetLabel()
        {
            return GetLabel(typeof(UCTabCategMag).Name);
        }

        /// <summary>
        /// Restituisce la Label da utilizzare per questo UC
        /// </summary>
        /// <returns></returns>
        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar(typeof(UCTabCategMag).Name);
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        #endregion Misc

        #region PBinding

        public int EditIdRec
        {
            get
            {
                return recToEdit.IdCatMag;
            }
            set
            {
                recToEdit.IdCatMag = value;
            }
        }

        public string EditDesc
        {
            get
            {
                return recToEdit.CatDesc;
            }
            set
            {
                // Validity is captured before the change. Commands are refreshed when AreFieldOk
                // flips or the text actually changes. For example, setting the same text again
                // with validity unchanged triggers no refresh, while typing a first letter into an
                // empty field does.
                bool okOld = IsOk;
                bool campoCambiato = recToEdit.CatDesc != value;
                recToEdit.CatDesc = value;
                OnPropertyChanged("EditDesc");
                if (okOld != IsOk || campoCambiato) RefreshDelegateCommand();
            }
        }

        public string EditCodi
        {
            get
            {
                return recToEdit.CatCodice;
            }
            set
            {
                // Same refresh rule as EditDesc, applied to the code field.
                bool okOld = IsOk;
                bool campoCambiato = recToEdit.CatCodice != value;
                recToEdit.CatCodice = value;
                OnPropertyChanged("EditCodi");
                if (okOld != IsOk || campoCambiato) RefreshDelegateCommand();
            }
        }

        /// <summary>
        /// Record selezionato
        /// </summary>
        public Mivora.Common.CommonObject.Categoria PbRecScelto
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
        /// Lista dei record
        /// </summary>
        public ObservableCollection<Mivora.Common.CommonObject.Categoria> PbListaGrid
        {
            get { return pbListaGrid; }
            set
            {
                pbListaGrid = value; OnPropertyChanged("PbListaGrid");
            }
        }
        #endregion PBinding

        #endregion Public

        #region Protected

        #region PBinding

        /// <summary>
        /// Restituisce true se posso mostrare il tasto di modifica
        /// </summary>
        public override bool CanModify
        {
            // Editing is offered only for a selected row and not while an edit is already open.
            get { return base.CanModify && pbRecScelto != null && !seEditRecord; }
        }

        /// <summary>
        /// Restituisce true se posso mostrare il tasto di stampa
        /// </summary>
        public override bool CanPrint
        {
            get { return false; }
        }

        private bool IsOk
        {
            get
            {
                // Recreates the buffer if it is null, so a validity check never dereferences a
                // null buffer.
                if (recToEdit == null) recToEdit = new Categoria();
                return recToEdit.AreFieldOk;
            }
        }

        /// <summary>
        /// Restituisce true se posso abilitare il tasto di Aggiungi/Modifica
        /// </summary>
        public override bool CanSave
        {
            get
            {
                return base.CanSave && !IsBusy && IsOk;
            }
        }
        
        /// <summary>
        /// Indica se posso fare il reload del grid
        /// </summary>
        public override bool CanClearSearch
        {
            get
            {
                // Reads the controller without a null check, so it is valid only after Init has
                // created one; returns true while a filtered collection exists.
                return queryControllerCatMag.FilteredCollection != null;
            }
        }

        /// <summary>
        /// Restituisce true se posso mostrare il tasto di cerca
        /// </summary>
        public override bool CanSearch
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Restituisce true se posso mostrare il tasto di cancella
        /// </summary>
        public override bool CanDelete
        {
            get
            {
                // Allows a delete either for the grid selection or for the record currently open
                // in the form.
                return base.CanDelete && (PbRecScelto != null || recordInCorso != null);
            }
        }
        #endregion PBinding


        #region New
        /// <summary>
        /// Inserimento di un nuovo record
        /// </summary>
        public override void NewRecord()
        {
            // The form is cleared first and the flag is set afterwards, because SvuotaCampi resets
            // both flags to false.
            SvuotaCampi();
            seEditRecord = false;
            seNewRecord = true;
            recordInCorso = null;
            OnPropertyChanged("OkEditCodice");
            OnPropertyChanged("OkEditCampi");
            OnPropertyChanged("CanUndo");
        }
        #endregion New

        #region Edit
        /// <summary>
        /// editing in corso
        /// </summary>
        public override void EditRecord()
        {
            if (pbRecScelto != null)
            {
                // The grid row is kept as recordInCorso and only its id goes into a fresh buffer,
                // so the row itself stays unchanged until SaveRecord succeeds.
                recordInCorso = pbRecScelto;
                recToEdit = new Categoria();
                recToEdit.IdCatMag = recordInCorso.IdCatMag;
                // The text is assigned through the property setters so the commands refresh; the
                // flags are set only afterwards.
                EditDesc = pbRecScelto.CatDesc;
                EditCodi = pbRecScelto.CatCodice;
                seEditRecord = true;
                seNewRecord = false;
                OnPropertyChanged("OkEditCodice");
                OnPropertyChanged("OkEditCampi");
                OnPropertyChanged("CanUndo");
            }
        }
        #endregion Edit

        #region Save
        /// <summary>
        /// Salvataggio del record in corso di editing
        /// se recordInCorso=null √® nuovo record
        /// </summary>
        public override void SaveRecord()
        {
            int esitoOperazione;
            // A null recordInCorso means insert. The id is zeroed and a positive result becomes
            // the new id: a result of 17 sets IdCatMag to 17 and adds the buffer object itself to
            // the grid.
            if (recordInCorso == null) //nuovo record
            {
                recToEdit.IdCatMag = 0;
                esitoOperazione = model.AddNew(recToEdit);
                if (esitoOperazione > 0)
                {
                    recToEdit.IdCatMag = esitoOperazione;
                    PbListaGrid.Add(recToEdit);
                }
            }
            else
            {
                esitoOperazione = model.Update(recToEdit);
                if (esitoOperazione > 0)
                {
                    // On update, the matching grid row is found by IdCatMag and its CatDesc is
                    // taken from the buffer; if no row matches, the grid is left as it is.
                    var recordAggiornato = PbListaGrid.Where(b => b.IdCatMag == recToEdit.IdCatMag).FirstOrDefault();
                    if (recordAggiornato != null)
                    {
                        recordAggiornato.CatDesc = recToEdit.CatDesc;
                    }
                }
            }

            // A result of zero or below counts as failure. The form is kept and the error text for
            // that code is shown, with each | in the resource string turned into a line break.
            if (esitoOperazione > 0)
            {
                SvuotaCampi();
            }
            else
            {
                ShowMessage(LocRM.GetString(Mivora.Common.CommonObject.Utils.GetErrorMessage(esitoOperazione)).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
        #endregion Save

        #region Delete

        /// <summary>
        /// Selezionando cancella mostro una finestra di warning prima di eliminare
        /// il record selezionato; se sceglie di eliminare chiamo il backend x eliminazione
        /// logica
        /// </summary>
        public override void DeleteRecord()
        {
            // When no edit is open, the grid selection becomes the target; during an edit, the
            // record opened for editing is kept even if the selection has moved.
            if ((recordInCorso == null || !seEditRecord) && PbRecScelto != null) recordInCorso = PbRecScelto;
            try
            {
                // The delete runs only in the dialog callback and only for Yes; the catch wraps
                // the Show call.
                DialogService.Show(LocRM.GetString("Elimina"), LocRM.GetString("ERR_UC_CONFIRM_DELETE"), MessageBoxButton.YesNo, MessageBoxImage.Question,
                        (MessageBoxResult result) =>
                        {
                            if (result.Equals(MessageBoxResult.Yes))
                            {
                                int errore = model.DeleteRecord(recordInCorso.IdCatMag);
                                // Unlike SaveRecord, only negative results are errors here, so a
                                // result of 0 counts as success and removes the row.
                                if (errore < 0)
                                    ShowMessage(LocRM.GetString(Mivora.Common.CommonObject.Utils.GetErrorMessage(errore)).Replace("|",
                                                                                Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Hand);
                                else
                                {
                                    PbListaGrid.Remove(recordInCorso);
                                    SvuotaCampi();
                                    // When seHaCercato is set, FiltraRecord is called again after
                                    // the removal.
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
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        #endregion Delete

        #region Clear Filter
        public override void ClearFilter()
        {
            QueryControllerCatMag.ClearFilter();
        }
        #endregion Clear Filter

        #region Filter
        public override void FiltraRecord()
        {
        }
        #endregion Filter

        #region Print
        public override void PrintRecords()
        {
        }
        #endregion Print

        /// <summary>
        /// Svuotamento dati letti a video
        /// </summary>
        protected override void SvuotaCampi()
        {
            // A new buffer follows the null assignment at once, so IsOk and the setters below
            // always see a fresh Categoria with IdCatMag 0.
            recToEdit = null;
            recToEdit = new Categoria() { IdCatMag = 0 };
            // Cleared through the setters, so PropertyChanged fires and the commands refresh when
            // the text changes.
            EditDesc = "";
            EditCodi = "";
            seEditRecord = false;
            seNewRecord = false;
            OnPropertyChanged("OkEditCodice");
            OnPropertyChanged("OkEditCampi");
            OnPropertyChanged("CanUndo");
            recordInCorso = null;
            // Clearing the selection last also clears SelectedItemInGrid, and with recordInCorso
            // already null, CanModify and CanDelete become false until a row is selected again.
            PbRecScelto = null;
        }
        #endregion Protected
    }
}
