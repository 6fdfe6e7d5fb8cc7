/*
 * View model for the unit-of-measure table (UnitaMisura). It works like the other tab view models:
 * Init starts an asynchronous load through UnitaMisModel, the completion handler fills UMList, and
 * the form edits a separate recToEdit copy. SaveRecord and DeleteRecord call the model
 * synchronously and then patch pbListaGrid directly. There is no multi-selection: SelOperation
 * returns the single current unit. Double clicks use the base DoubleClickOperation, which selects
 * when CanSel holds and edits otherwise.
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
using System.Windows.Controls.Primitives;
using System.Windows;
using System.Windows.Threading;
using ObreTo.Model;
using System.ServiceModel;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Unità di misura
    /// </summary>
    public class UCTabUnitaMisViewModel : UserControlTabAbstractViewModel
    {

        #region const and structs

        /// <summary>
        /// Chiave del valore di ritorno, utilizzata per l'UCUnitaMisSel inviato dal chiamante
        /// </summary>
        public const string REF_SELECTED_UM = "REF_SELECTED_UM";

        /// <summary>
        /// The form's working copy. The UmIdRec, UmCodic and UmDescr accessors read and write it
        /// directly, without a null check.
        /// </summary>
        private Mivora.Common.CommonObject.UnitaMisura recToEdit = new Mivora.Common.CommonObject.UnitaMisura();
        /// <summary>
        /// The grid row being edited; null means the next save is an insert.
        /// </summary>
        private Mivora.Common.CommonObject.UnitaMisura recordInCorso;

        public const string MODULE_CODE = "mnuUniMis";

        #endregion

        /// <summary>
        /// Proprietà filtro
        /// </summary>
        public DataGridFilterLibrary.Querying.QueryController QueryControllerUM
        {
            get
            {
                return queryControllerUM;
            }
            // Moves the FilteringFinished subscription to the new controller so a replaced
            // controller stops calling BaseFilteringFinished.
            set
            {
                if (queryControllerUM != null)
                    queryControllerUM.FilteringFinished -= BaseFilteringFinished;

                queryControllerUM = value;

                if (queryControllerUM != null)
                    queryControllerUM.FilteringFinished += BaseFilteringFinished;

                OnPropertyChanged("QueryControllerUM");
            }
        }
        private DataGridFilterLibrary.Querying.QueryController queryControllerUM;

        public override void Close()
        {
            // Detaches the handler, then disposes the controller before the base cleanup.
            if (queryControllerUM != null)
            {
                queryControllerUM.FilteringFinished -= BaseFilteringFinished;
                queryControllerUM.Dispose();
            }
            base.Close();
        }

        public UCTabUnitaMisViewModel()
        {
            //Instanzio il model e aggiungo alla collection principale
            InitModels();

            SvuotaCampi();
            InitDelegateCommand();

        }

        public override void InitModels()
        {
            model = new UnitaMisModel();
            model.OnGetElencoCompleted += new UnitaMisModel.UnitaMisuraEventHandler(model_OnGetElencoCompleted);

            AddBaseModel(model);
            base.InitModels();
        }

        public override void Init()
        {
            // IsBusy stays true until model_OnGetElencoCompleted clears it; both filter arguments
            // are empty strings.
            QueryControllerUM = new QueryController();
            IsBusy = true;
            model.GetElencoAsync(string.Empty, string.Empty);
        }

        void model_OnGetElencoCompleted(object sender, UnitaMisuraEventArgs pe)
        {
            // Replaces the whole collection through UMList so the grid binding is notified.
            UMList = new ObservableCollection<Mivora.Common.CommonObject.UnitaMisura>(pe.Elenco);
            IsBusy = false;
        }

        protected override void SvuotaCampi()
        {
            // A fresh record with IdUm 0. UmCodic and UmDescr are set through their setters so the
            // bound fields and commands refresh.
            recToEdit = null; recToEdit = new Mivora.Common.CommonObject.UnitaMisura() { IdUm = 0 };
            UmCodic = "";
            UmDescr = "";
            seEditRecord = false;
            seNewRecord = false;
            OnPropertyChanged("OkEditCodice");
            OnPropertyChanged("OkEditCampi");
            OnPropertyChanged("CanUndo");
            recordInCorso = null;
            // Clearing UMScelta also clears SelectedItemInGrid in the base class, which disables
            // selection and edit.
            UMScelta = null;
        }

        public override void DestroyModels()
        {
            // Removes the handler added in InitModels; a new delegate with the same target and
            // method compares equal.
            model.OnGetElencoCompleted -= new UnitaMisModel.UnitaMisuraEventHandler(model_OnGetElencoCompleted);
            base.DestroyModels();
        }

        /// <summary>
        /// Fine della selezione
        /// </summary>
        protected override void SelOperation()
        {
            Dictionary<string, object> resSelezione = null;
            // Unlike the operations view, this does not check CallerState. Any current unit is
            // returned under REF_SELECTED_UM, and without one the caller receives null.
            if (pbRecScelto != null)
            {
                resSelezione = new Dictionary<string, object>() { { REF_SELECTED_UM, pbRecScelto } };
            }

            CloseUserControl(resSelezione);
        }

        #region label manipulation

        public override string GetLabel()
        {
            return GetLabel("UCTabUnitaMis");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar("UCTabUnitaMis");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        #endregion

        /// <summary>
        /// ID univoco
        /// </summary>
        public int UmIdRec
        {
            get
            {
                // No lazy creation here; only IsOk recreates recToEdit.
                return recToEdit.IdUm;
            }
            set
            {
                recToEdit.IdUm = value;
            }
        }

        /// <summary>
        /// Codice Um
        /// </summary>
        public string UmCodic
        {
            get
            {
                return recToEdit.Codice;
            }
            set
            {
                // Commands refresh when validity flips or when the value actually changes;
                // assigning the same code again does nothing beyond the property notification.
                bool old = IsOk;
                bool dirty = recToEdit.Codice != value;
                recToEdit.Codice = value;

                OnPropertyChanged("UmCodic");
                if (old != IsOk || dirty)
                    RefreshDelegateCommand();
            }
        }

        /// <summary>
        /// Descrizione
        /// </summary>
        public string UmDescr
        {
            get
            {
                return recToEdit.Descrizione;
            }
            set
            {
                // Same rule as UmCodic: refresh on a validity flip or a real change of
                // description.
                bool old = IsOk;
                bool dirty = recToEdit.Descrizione != value;
                recToEdit.Descrizione = value;
                OnPropertyChanged("UmDescr");
                if (old != IsOk || dirty)
                    RefreshDelegateCommand();
            }
        }

        /// <summary>
        /// Editing needs a selected unit and no edit already in progress.
        /// </summary>
        public override bool CanModify { get { return base.CanModify && ((this.pbRecScelto != null)) && !seEditRecord; } }
        public override bool CanPrint { get { return false; } }


        private bool IsOk
        {
            get
            {
                // Recreates recToEdit if it is null, so CanSave can be evaluated at any time.
                if (recToEdit == null)
                    recToEdit = new Mivora.Common.CommonObject.UnitaMisura();

                return recToEdit.AreFieldOk;
            }
        }
        /// <summary>
        /// Save needs valid fields and no load in progress.
        /// </summary>
        public override bool CanSave { get { return !IsBusy && IsOk; } }

        public override bool CanSearch { get { return false; } }
        public override bool CanDelete { get { return base.CanDelete && ((this.pbRecScelto != null) || (this.recordInCorso != null)); } }
        /// <summary>
        /// Relies on Init having created QueryControllerUM.
        /// </summary>
        public override bool CanClearSearch { get { return (QueryControllerUM.FilteredCollection != null); } }

        #region Opzioni con pulsante destro
        #endregion

        #region Collegati al bottoni

        /// <summary>
        /// Comando (bind in xaml) per Add
        /// </summary>
        public override void NewRecord()
        {
            // Switches the form to insert mode, which makes OkEditCodice true.
            SvuotaCampi();
            seEditRecord = false;
            seNewRecord = true;
            recordInCorso = null;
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
                recordInCorso = pbRecScelto;
                // Edits a copy that carries the same IdUm. The grid row changes only when an
                // update succeeds.
                recToEdit = new Mivora.Common.CommonObject.UnitaMisura() { IdUm = recordInCorso.IdUm };
                UmCodic = recordInCorso.Codice;
                UmDescr = recordInCorso.Descrizione;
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
                // Insert path: a positive result is the new IdUm, and the record itself is
                // appended to the grid.
                xret = model.AddNew(recToEdit);
                if (xret > 0)
                {
                    recToEdit.IdUm = xret;
                    // pbListaGrid is an ObservableCollection, so Add and Remove update the grid
                    // without raising UMList.
                    pbListaGrid.Add(recToEdit);
                }
            }
            else
            {
                // Only Descrizione is copied back to the grid row. OkEditCodice is true only for
                // new records, so the code cannot change during an edit.
                xret = model.Update(recToEdit);
                if (xret > 0)
                {
                    var recInBase = pbListaGrid.Where(Ricerca => Ricerca.IdUm == recToEdit.IdUm).FirstOrDefault();
                    if (recInBase != null)
                    {
                        //Da provider ricevo solo questa informazione
                        recInBase.Descrizione = recToEdit.Descrizione;
                    }
                }
            }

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
                // Zero or a negative result is treated as failure. The message comes from
                // Utils.GetErrorMessage, with '|' turned into line breaks.
                ShowMessage(LocRM.GetString(Utils.GetErrorMessage(xret)).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Comando (bind in xaml) per pulire il filtro e riparre da capo
        /// </summary>
        public override void ClearFilter()
        {
            QueryControllerUM.ClearFilter();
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
            // Uses the record being edited when an edit is in progress, otherwise the selected
            // unit.
            if ((recordInCorso == null || !seEditRecord) && pbRecScelto != null)
                recordInCorso = pbRecScelto;

            try
            {
                //Chieda conferma
                var service = DialogService;
                service.Show(LocRM.GetString("Elimina"), LocRM.GetString("ERR_UC_CONFIRM_DELETE"),
                            MessageBoxButton.YesNo, MessageBoxImage.Error, (result =>
                            {
                                if (result.Equals(MessageBoxResult.Yes))
                                {
                                    var iresult = model.DeleteRecord(recordInCorso.IdUm);

                                    // Only a negative result is an error here; zero counts as
                                    // success and removes the row.
                                    if (iresult < 0)
                                        ShowMessage(LocRM.GetString(Utils.GetErrorMessage(iresult)).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Hand);
                                    else
                                    {
                                        pbListaGrid.Remove(recordInCorso);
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

        #region Properties

        //Campo scelto dalla lista della pbListaGrid
        private Mivora.Common.CommonObject.UnitaMisura pbRecScelto;
        private UnitaMisModel model;
        private ObservableCollection<Mivora.Common.CommonObject.UnitaMisura> pbListaGrid;


        /// <summary>
        /// Vedo record scelto dalla tabella
        /// </summary>
        public Mivora.Common.CommonObject.UnitaMisura UMScelta
        {
            get
            {
                return pbRecScelto;
            }
            set
            {
                // No PropertyChanged subscription here, because units have no multi-selection.
                pbRecScelto = value;
                SelectedItemInGrid = value;
                OnPropertyChanged("UMScelta");
            }
        }

        /// <summary>
        /// Lista di record da visualizzare alla prima apertura del form
        /// </summary>
        public ObservableCollection<Mivora.Common.CommonObject.UnitaMisura> UMList
        {
            get
            {
                return pbListaGrid;
            }
            set
            {
                // The grid collection sits behind UMList, while SaveRecord and DeleteRecord work
                // on pbListaGrid directly.
                pbListaGrid = value;
                OnPropertyChanged("UMList");
            }
        }
        #endregion
    }
}
