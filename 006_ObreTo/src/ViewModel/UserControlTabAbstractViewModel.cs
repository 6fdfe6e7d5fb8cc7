using Microsoft.Win32;
using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.View;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Controls.Primitives;
using System.Windows;
using System.Windows.Threading;
using ObreTo.Model;
using System.ServiceModel;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Astrazione per user control con tabella (con FILTRO) + form
    /// </summary>
    public abstract class UserControlTabAbstractViewModel : UserControlAbstractViewModel, IUserControlTab
    {
        private bool _isEditRecord = false;
        private bool _isNewRecord = false;

        /// <summary>
        /// Metodo principale per add new record (genera evento nel suo handler)
        /// </summary>
        public abstract void NewRecord();
        /// <summary>
        /// Metodo principale per edit record (genera evento nel suo handler)
        /// </summary>
        public abstract void EditRecord();
        /// <summary>
        /// Metodo principale per save record (genera evento nel suo handler)
        /// </summary>
        public abstract void SaveRecord();
        /// <summary>
        /// Metodo principale per delete record (genera evento nel suo handler)
        /// </summary>
        public abstract void DeleteRecord();
        /// <summary>
        /// Metodo principale di filtraggio record (genera evento nel suo handler)
        /// </summary>
        public abstract void FiltraRecord();
        /// <summary>
        /// Metodo principale di pulizia del filtro (genera evento nel suo handler)
        /// </summary>
        public abstract void ClearFilter();
        /// <summary>
        /// Metodo principale di stampa record (genera evento nel suo handler)
        /// </summary>
        public abstract void PrintRecords();

        protected bool seEditRecord
        {
            get { return _isEditRecord; }
            // Every assignment refreshes the commands, because CanAddNew, CanModify, CanUndo and
            // OkEditCampi depend on this flag.
            set
            {
                _isEditRecord = value;
                RefreshDelegateCommand();
            }
        }
        protected bool seNewRecord
        {
            get { return _isNewRecord; }
            // Every assignment refreshes the commands, since adding, editing, deleting and undo
            // all depend on this flag.
            set
            {
                _isNewRecord = value;
                RefreshDelegateCommand();
            }
        }
        protected bool seHaCercato = false;

        /// <summary>
        /// Metodo principale selezione di un record dalla tabella nel form di selezione
        /// </summary>
        protected abstract void SelOperation();

        /// <summary>
        /// Recupera l'oggetto relativo alla riga selezionata della griglia
        /// </summary>
        protected object SelectedItemInGrid
        {
            get { return selectedItemInGrid; }
            set
            {
                // Command availability depends on the current row, so commands are refreshed on
                // every change.
                selectedItemInGrid = value;
                OnPropertyChanged("SelectedItemInGrid");
                RefreshDelegateCommand();
            }
        }

        private object selectedItemInGrid;

        /// <summary>
        /// Ridichiaro per semplificare
        /// </summary>
        protected UserControlTabAbstractViewModel()
        {
            seNewRecord = false;
        }

        public bool OkEditCodice { get { return seNewRecord; } }
        public bool OkEditCampi { get { return (seNewRecord || seEditRecord); } }
        #region label manipulation

        public override string GetLabel()
        {
            return string.Empty;
        }

        public override string GetModuleCode()
        {
            return string.Empty;
        }

        public string GetLabel(string plabel)
        {
            return LocRM.GetString(plabel);
        }

        /// <summary>
        /// Restituisce l'etichetta per la barra del menu
        /// </summary>
        /// <param name="plabel"></param>
        /// <returns></returns>
        public string GetLabelNavBar(string plabel)
        {
            return LocRM.GetString(plabel);
        }

        #endregion

        protected void ObjectPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RefreshViewModelCommands();
        }

        #region Properties

        /// <summary>
        /// Editing is blocked while a new record is being entered.
        /// </summary>
        public virtual bool CanModify { get { return base.CanEdit && !seNewRecord; } }
        public override bool CanDelete { get { return base.CanDelete && !seNewRecord; } }

        public virtual bool CanPrint { get { return !IsBusy; } }
        /// <summary>
        /// New is allowed only when neither an edit nor an insert is in progress.
        /// </summary>
        public virtual bool CanAddNew { get { return base.CanNew && !seEditRecord && !seNewRecord; } }
        public virtual bool CanClearSearch { get { return !IsBusy && seHaCercato; } }
        public virtual bool CanSearch { get { return !IsBusy; } }

        public virtual bool CanSel
        {
            get
            {
                // Selection needs a caller waiting for a result, a state of Selected or Filtered,
                // and a current row.
                return (CallerState == ViewModelState.Wait || CallerState == ViewModelState.CloseOnCallback)
                       && (State == ViewModelState.Selected || State == ViewModelState.Filtered)
                       && SelectedItemInGrid != null;
            }
        }
        public virtual bool CanUndo
        {
            get
            {
                return seEditRecord || seNewRecord;
            }
        }

        #endregion

        #region Commands

        public DelegateCommand UndoCommand { get; set; }

        public DelegateCommand DoubleClickCommand { get; set; }

        protected virtual void InitDelegateCommand()
        {
            // The CanExecute lambdas read the properties at refresh time, so subclasses' overrides
            // of CanSave, CanModify and the others take effect.
            NewCommand = new DelegateCommand(o => NewRecord(), o => CanAddNew);
            EditCommand = new DelegateCommand(o => EditRecord(), o => CanModify);
            OkCommand = new DelegateCommand(o => SaveRecord(), o => CanSave);
            DeleteCommand = new DelegateCommand(o => DeleteRecord(), o => CanDelete);
            ClearSearchCommand = new DelegateCommand(o => ClearFilter(), o => CanClearSearch);
            SearchCommand = new DelegateCommand(o => FiltraRecord(), o => CanSearch);
            PrintCommand = new DelegateCommand(o => PrintRecords(), o => CanPrint);
            SelCommand = new DelegateCommand(o => SelOperation(), o => CanSel);
            UndoCommand = new DelegateCommand(o => UndoOperation(), o => CanUndo);
            DoubleClickCommand = new DelegateCommand(o => DoubleClickOperation(), o => CanSel || CanModify);
        }

        protected override void RefreshDelegateCommandThreadSafe()
        {
            base.RefreshDelegateCommandThreadSafe();
            // The base refresh knows nothing of Undo and DoubleClick, so they are raised here.
            RaiseCanExecuteForCommand(UndoCommand);
            RaiseCanExecuteForCommand(DoubleClickCommand);
        }

        protected override void RefreshViewModelCommandsConditioned() { }
        protected override void RefreshViewModelCommandsUnConditioned() 
        {
        }

        private void UndoOperation()
        {
            // Undo just clears the form, so each subclass's SvuotaCampi defines what undo resets.
            SvuotaCampi();
        }

        protected virtual void SvuotaCampi()
        {

        }

        protected void DoubleClickOperation()
        {
            // When both apply, selection takes precedence over editing.
            if (CanSel)
                SelOperation();
            else if (CanModify)
                EditRecord();
        }
        #endregion

    }
}
