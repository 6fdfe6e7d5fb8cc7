/*
 * Edits the table of intervention descriptions (DescInterv). Init loads the whole list
 * asynchronously through DescIntervModel, and the completion handler publishes it as PbListaGrid
 * on the dispatcher. New and Edit fill recToEdit, a separate buffer bound through EditDesc, while
 * recordInCorso marks the grid row being edited. Save inserts or updates depending on
 * recordInCorso, then clears the fields and reloads the list. Delete asks for confirmation and, on
 * success, removes the row from the grid locally. Search, filter and print are disabled.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Mivora.Common.CommonObject;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Tabella delle descrizioni degli interventi
    /// </summary>
    public class UCTabDescIntervViewModel : UserControlTabAbstractViewModel
    {
        public const string MODULE_CODE = "mnuDescr";

        #region Fields
        private DescIntervModel model;
        /// <summary>
        /// Buffer the edit field writes into; in edit mode it is a copy, so typing never changes
        /// the grid's own object.
        /// </summary>
        private DescInterv recToEdit = new DescInterv();
        /// <summary>
        /// The grid row being edited; null means the next save is an insert.
        /// </summary>
        private DescInterv recordInCorso;
        private DescInterv pbRecScelto;
        private ObservableCollection<DescInterv> pbListaGrid;
        #endregion

        /// <summary>
        /// The model is created first, since the other steps and Init rely on it; nothing is loaded
        /// here, as the list arrives only when Init runs.
        /// </summary>
        public UCTabDescIntervViewModel()
        {
            InitModels();
            SvuotaCampi();
            InitDelegateCommand();
        }

        #region Base Implementation
        public override void InitModels()
        {
            model = new DescIntervModel();
            // Subscribed here and removed in DestroyModels, so the handler is detached along with
            // the models.
            model.OnGetElencoCompleted += model_OnGetElencoCompleted;
            AddBaseModel(model);
            base.InitModels();
        }

        public override void DestroyModels()
        {
            model.OnGetElencoCompleted -= model_OnGetElencoCompleted;
            base.DestroyModels();
        }

        public override void Init()
        {
            // IsBusy is cleared only by model_OnGetElencoCompleted once the list has arrived.
            IsBusy = true;
            model.GetElencoAsync(string.Empty, string.Empty);
        }

        private void model_OnGetElencoCompleted(object sender, DescIntervEventArgs pe)
        {
            // The list is replaced through the Dispatcher at Send priority, ahead of other queued
            // work. A null Elenco gives an empty grid instead of a null collection.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                PbListaGrid = new ObservableCollection<DescInterv>(pe.Elenco ?? new System.Collections.Generic.List<DescInterv>());
                IsBusy = false;
            }), DispatcherPriority.Send);
        }

        public override string GetLabel()
        {
            return GetLabel(MODULE_CODE);
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar(MODULE_CODE);
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        /// <summary>
        /// Leaves neither new nor edit mode and drops the record in progress, then raises the
        /// properties whose state the view derives from these flags.
        /// </summary>
        protected override void SvuotaCampi()
        {
            recToEdit = new DescInterv();
            recordInCorso = null;
            seEditRecord = false;
            seNewRecord = false;
            OnPropertyChanged("EditDesc");
            OnPropertyChanged("OkEditCodice");
            OnPropertyChanged("OkEditCampi");
            OnPropertyChanged("CanUndo");
        }

        protected override void SelOperation()
        {
        }
        #endregion

        #region Properties
        public string EditDesc
        {
            get { return recToEdit.MessDesc; }
            set
            {
                recToEdit.MessDesc = value;
                OnPropertyChanged("EditDesc");
                RefreshDelegateCommand();
            }
        }

        public DescInterv PbRecScelto
        {
            get { return pbRecScelto; }
            set
            {
                pbRecScelto = value;
                SelectedItemInGrid = value;
                OnPropertyChanged("PbRecScelto");
            }
        }

        public ObservableCollection<DescInterv> PbListaGrid
        {
            get { return pbListaGrid; }
            set
            {
                pbListaGrid = value;
                OnPropertyChanged("PbListaGrid");
            }
        }

        /// <summary>
        /// Modify needs a selected row and no edit already open. Save needs new or edit mode and a
        /// non-blank description, so "   " is refused. Delete works on the selected row or on the
        /// row being edited.
        /// </summary>
        public override bool CanModify { get { return base.CanModify && pbRecScelto != null && !seEditRecord; } }
        public override bool CanSave { get { return base.CanSave && (seNewRecord || seEditRecord) && !string.IsNullOrWhiteSpace(recToEdit.MessDesc); } }
        public override bool CanDelete { get { return base.CanDelete && (pbRecScelto != null || recordInCorso != null); } }
        public override bool CanPrint { get { return false; } }
        public override bool CanSearch { get { return false; } }
        public override bool CanClearSearch { get { return false; } }
        #endregion

        #region Command
        /// <summary>
        /// SvuotaCampi clears seNewRecord, so the flag is set afterwards and the dependent
        /// properties are raised again.
        /// </summary>
        public override void NewRecord()
        {
            SvuotaCampi();
            seNewRecord = true;
            OnPropertyChanged("OkEditCampi");
            OnPropertyChanged("CanUndo");
        }

        public override void EditRecord()
        {
            if (pbRecScelto == null) return;
            recordInCorso = pbRecScelto;
            // Field-by-field copy: the grid row is changed only through a successful Update
            // followed by the reload.
            recToEdit = new DescInterv { IdDescr = recordInCorso.IdDescr, IdMess = recordInCorso.IdMess, MessLang = recordInCorso.MessLang, MessDesc = recordInCorso.MessDesc };
            seEditRecord = true;
            OnPropertyChanged("EditDesc");
            OnPropertyChanged("OkEditCampi");
            OnPropertyChanged("CanUndo");
        }

        public override void SaveRecord()
        {
            // A negative return is an error code. Its message is looked up, its "|" separators
            // become line breaks, and the fields stay filled so the entry can be corrected.
            int nRet = recordInCorso == null ? model.AddNew(recToEdit) : model.Update(recToEdit);
            if (nRet < 0)
            {
                ShowMessage(LocRM.GetString(Utils.GetErrorMessage(nRet)).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SvuotaCampi();
            Init();
        }

        public override void DeleteRecord()
        {
            // Outside edit mode the selected row is the target, even if recordInCorso is set.
            // While editing, the row being edited is the target.
            if (recordInCorso == null || !seEditRecord) recordInCorso = pbRecScelto;
            if (recordInCorso == null) return;
            // The deletion, by IdMess, runs in the dialog callback and only on Yes. On success the
            // row is removed from the local collection without reloading.
            DialogService.Show(LocRM.GetString("Elimina"), LocRM.GetString("ERR_UC_CONFIRM_DELETE"), MessageBoxButton.YesNo, MessageBoxImage.Question, result =>
            {
                if (!result.Equals(MessageBoxResult.Yes)) return;
                int nRet = model.DeleteRecord(recordInCorso.IdMess);
                if (nRet < 0)
                    ShowMessage(LocRM.GetString(Utils.GetErrorMessage(nRet)).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Hand);
                else
                {
                    PbListaGrid.Remove(recordInCorso);
                    SvuotaCampi();
                }
            });
        }

        /// <summary>
        /// Filter, clear-filter and print do nothing here, matching CanSearch, CanClearSearch and
        /// CanPrint, which are always false.
        /// </summary>
        public override void FiltraRecord()
        {
        }

        public override void ClearFilter()
        {
        }

        public override void PrintRecords()
        {
        }
        #endregion
    }
}
