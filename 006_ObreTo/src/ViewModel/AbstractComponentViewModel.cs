using System;
using ObreTo.Command;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Astrazione per i ViewModel dei componenti inseriti in una user control (selezione di un oggetto con reset)
    /// </summary>
    public abstract class AbstractComponentViewModel : UserControlAbstractViewModel
    {
        #region Events

        /// <summary>
        /// Il componente ha terminato il caricamento iniziale
        /// </summary>
        public event EventHandler EndInitEvent;

        /// <summary>
        /// Il componente ha aggiornato la view con gli argomenti in ingresso
        /// </summary>
        public event EventHandler EndUpdateGuiEvent;

        /// <summary>
        /// Chiede alla view di svuotare i propri campi
        /// </summary>
        public event EventHandler ResetViewEvent;

        #endregion

        private object selectedObject;

        protected AbstractComponentViewModel()
        {
            IsAutocompleteEventActive = true;
        }

        #region Properties

        public DelegateCommand ResetComponentCommand { get; set; }

        /// <summary>
        /// Oggetto selezionato nel componente
        /// </summary>
        public object SelectedObject
        {
            get { return selectedObject; }
            set
            {
                selectedObject = value;
                OnPropertyChanged("SelectedObject");
            }
        }

        public virtual bool IsSelectedObject { get; set; }

        /// <summary>
        /// Falso mentre la view svuota i campi di autocompletamento
        /// </summary>
        public bool IsAutocompleteEventActive { get; set; }

        public bool CanReset
        {
            get { return !IsBusy && IsSelectedObject; }
        }

        #endregion

        #region Methods

        protected abstract void ResetDelegateCommandsConditioned();

        protected abstract void ResetDelegateCommandsUnConditioned();

        protected void RaiseCanExecuteForDelegateCommand(DelegateCommand command)
        {
            RaiseCanExecuteForCommand(command);
        }

        /// <summary>
        /// Riporta il componente allo stato iniziale
        /// </summary>
        public virtual void ResetComponentOperation()
        {
            IsSelectedObject = false;
            if (ResetViewEvent != null) ResetViewEvent(this, EventArgs.Empty);
            RefreshDelegateCommand();
        }

        /// <summary>
        /// Aggiorna il componente dagli argomenti in ingresso
        /// </summary>
        public void UpdateGUI()
        {
            LoadDataFromInput();
            if (EndUpdateGuiEvent != null) EndUpdateGuiEvent(this, EventArgs.Empty);
        }

        protected void RaiseEndInitEvent()
        {
            if (EndInitEvent != null) EndInitEvent(this, EventArgs.Empty);
        }

        protected override void RefreshViewModelCommandsConditioned()
        {
            ResetDelegateCommandsConditioned();
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
            ResetDelegateCommandsUnConditioned();
        }

        public override string GetLabel()
        {
            return string.Empty;
        }

        public override void SetLabelNavBar()
        {
        }

        public override string GetModuleCode()
        {
            return string.Empty;
        }

        #endregion
    }
}
