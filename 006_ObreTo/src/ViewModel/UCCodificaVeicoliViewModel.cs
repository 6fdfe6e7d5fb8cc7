/*
 * Lets the user match a received vehicle version to a version chosen in a hosted model-selection
 * component, then returns that choice to the caller. The component is attached through
 * ModelloViewModel, which hooks its end-of-init and property-changed events and registers it as a
 * child component. Init marks the view busy and starts the component's own Init. When the
 * component signals that it has finished initialising, busy is cleared and any version passed in
 * by the caller is pushed into it as the preselected model. OK stays disabled until the component
 * reports a selection, and confirming closes the control with bdVersioneSel.
 */
using System;
using System.Collections.Generic;
using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Utilities;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Codifica di una versione Eurocat (o non codificata) con la versione del parco auto scelta nel componente modello
    /// </summary>
    public class UCCodificaVeicoliViewModel : UserControlAbstractViewModel
    {
        public const string MODULE_CODE = "mnuRicambi";
        /// <summary>
        /// Input-argument key under which the caller passes the version to preselect;
        /// LoadDataFromInput reads it.
        /// </summary>
        public const string REF_EUROCAT_VERSION = "EurocatVersion";

        #region Fields
        private ModelloComponentViewModel _modelloViewModel;
        /// <summary>
        /// Version received from the caller; while null, the end-of-init handler leaves the
        /// component without a preselection.
        /// </summary>
        private Versione eurocatVersion;
        #endregion

        public UCCodificaVeicoliViewModel()
        {
            // CanSave depends on the component's selection, so OK is re-evaluated through
            // RefreshDelegateCommand whenever the component raises a change of bdVersioneSel.
            OkCommand = new DelegateCommand(o => OkOperation(), o => CanSave);
        }

        #region Properties
        public ModelloComponentViewModel ModelloViewModel
        {
            get { return _modelloViewModel; }
            set
            {
                // The previous component is unhooked and removed first, so its events no longer
                // reach this view model once it is replaced; assigning null, as Close does, only
                // performs this detach step.
                if (_modelloViewModel != null)
                {
                    RemoveComponent(_modelloViewModel);
                    _modelloViewModel.EndInitEvent -= _modelloViewModel_EndInitEvent;
                    _modelloViewModel.PropertyChanged -= _modelloViewModel_PropertyChanged;
                }
                _modelloViewModel = value;
                if (_modelloViewModel != null)
                {
                    _modelloViewModel.EndInitEvent += _modelloViewModel_EndInitEvent;
                    _modelloViewModel.PropertyChanged += _modelloViewModel_PropertyChanged;
                    AddComponent(_modelloViewModel);
                }
                OnPropertyChanged("ModelloViewModel");
            }
        }

        public override bool CanSave
        {
            // With no component attached, or nothing selected in it, OK is disabled.
            get { return base.CanSave && _modelloViewModel != null && _modelloViewModel.IsSelectedObject; }
        }
        #endregion

        #region Base Implementation
        protected override void LoadDataFromInput()
        {
            // The "as" cast leaves the field null when the value is not a Versione; Init runs
            // whether or not the key is present.
            if (InputArguments.ContainsKey(REF_EUROCAT_VERSION)) eurocatVersion = InputArguments[REF_EUROCAT_VERSION] as Versione;
            Init();
        }

        public override void Init()
        {
            // With no component attached there is nothing to start, and IsBusy is left as it was.
            if (_modelloViewModel == null) return;
            IsBusy = true;
            _modelloViewModel.Init();
        }

        /// <summary>
        /// Marche caricate: propone la versione da codificare
        /// </summary>
        private void _modelloViewModel_EndInitEvent(object sender, EventArgs e)
        {
            IsBusy = false;
            if (eurocatVersion == null) return;
            // Replaces the component's whole input dictionary with a single entry holding the
            // version to preselect.
            _modelloViewModel.InputArguments = new Dictionary<string, object> { { ModelloComponentViewModel.REF_MODELLO_SELEZIONATO, eurocatVersion } };
            _modelloViewModel.UpdateGUI();
        }

        private void _modelloViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Mirrors the component's busy flag on this view; a new selection re-evaluates the OK
            // command.
            if (e.PropertyName == "IsBusy") IsBusy = _modelloViewModel.IsBusy;
            else if (e.PropertyName == "bdVersioneSel") RefreshDelegateCommand();
        }

        /// <summary>
        /// Restituisce al chiamante la versione scelta
        /// </summary>
        private void OkOperation()
        {
            // Uses the key defined by UCRicambiViewModel, so the chosen version comes back under
            // the name that view model looks up.
            CloseUserControl(new Dictionary<string, object> { { UCRicambiViewModel.REF_VERSIONE_SELECTED, _modelloViewModel.bdVersioneSel } });
        }

        public override string GetLabel()
        {
            return LocRM.GetString(MODULE_CODE);
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabel();
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        protected override void RefreshViewModelCommandsConditioned()
        {
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
        }
        #endregion

        public override void Close()
        {
            // Clearing through the property unhooks the component's events and removes it before
            // the base close runs.
            ModelloViewModel = null;
            base.Close();
        }
    }
}
