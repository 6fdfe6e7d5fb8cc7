/*
 * Drives a customer-vehicle picker with a kilometre field and an optional model and version
 * sub-component. Init marks the component busy and requests the vehicle list. The completion
 * handler runs on the dispatcher: it replaces the list, re-points an existing selection to the
 * reloaded item with the same Id, clears busy and raises the end-of-init event. Setting the
 * selection updates the selected-object flags, copies the vehicle's version into the
 * sub-component, refreshes the derived email and re-evaluates commands. LoadVeicoloCliente fills
 * selection and kilometres from a document, and reset clears both.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;
using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Utilities;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// ViewModel del componente di scelta del veicolo del cliente (con i km) usato nei documenti
    /// </summary>
    public class VeicoloClienteComponentEasyViewModel : AbstractComponentViewModel
    {
        #region Fields
        private VeicoloClienteModel _veicoloClienteModel;
        private ModelloComponentViewModel _modelloViewModel;
        private ObservableCollection<VeicoloCliente> veicoliClientiList;
        private VeicoloCliente veicoloClienteSel;
        private int km;
        #endregion

        public VeicoloClienteComponentEasyViewModel()
        {
            InitModels();
            // Reset follows the base CanReset and is re-evaluated in
            // ResetDelegateCommandsConditioned.
            ResetComponentCommand = new DelegateCommand(o => ResetComponentOperation(), o => CanReset);
        }

        #region Models
        public override void InitModels()
        {
            // The handler is attached and the model registered before base.InitModels, so the base
            // wires the model's error events too.
            _veicoloClienteModel = new VeicoloClienteModel();
            _veicoloClienteModel.OnGetVeicoliClientiCompleted += _veicoloClienteModel_OnGetVeicoliClientiCompleted;
            AddBaseModel(_veicoloClienteModel);
            base.InitModels();
        }

        public override void DestroyModels()
        {
            _veicoloClienteModel.OnGetVeicoliClientiCompleted -= _veicoloClienteModel_OnGetVeicoliClientiCompleted;
            base.DestroyModels();
        }

        public override void Init()
        {
            IsBusy = true;
            _veicoloClienteModel.GetVeicoliClientiLiteAsync();
        }

        private void _veicoloClienteModel_OnGetVeicoliClientiCompleted(object sender, VeicoliClientiEventArgs ae)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // A null list yields an empty one.
                cbdVeicoliClientiList = new ObservableCollection<VeicoloCliente>(ae.List ?? new System.Collections.Generic.List<VeicoloCliente>());
                // The old selection is swapped for the reloaded object with the same Id so the
                // list can match it; if none matches, the old object is kept. Only the field is
                // written, so the setter's side effects do not run again, and the notification
                // below updates the view.
                if (veicoloClienteSel != null)
                    veicoloClienteSel = cbdVeicoliClientiList.FirstOrDefault(v => v.Id == veicoloClienteSel.Id) ?? veicoloClienteSel;
                OnPropertyChanged("cbdVeicoloClienteSel");
                IsBusy = false;
                // Signals the end of initialization once list, selection and busy flag are in
                // place.
                RaiseEndInitEvent();
            }), DispatcherPriority.Send);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Componente di scelta del modello del veicolo
        /// </summary>
        public ModelloComponentViewModel ModelloViewModel
        {
            get { return _modelloViewModel; }
            set
            {
                // Keeps child registration in step: the previous component is unregistered and the
                // new one registered, while null just unregisters.
                if (_modelloViewModel != null) RemoveComponent(_modelloViewModel);
                _modelloViewModel = value;
                if (_modelloViewModel != null) AddComponent(_modelloViewModel);
                OnPropertyChanged("ModelloViewModel");
            }
        }

        public ObservableCollection<VeicoloCliente> cbdVeicoliClientiList
        {
            get { return veicoliClientiList; }
            set
            {
                veicoliClientiList = value;
                OnPropertyChanged("cbdVeicoliClientiList");
            }
        }

        public VeicoloCliente cbdVeicoloClienteSel
        {
            get { return veicoloClienteSel; }
            set
            {
                veicoloClienteSel = value;
                // The selection also feeds the base selection state, true only for a non-null
                // vehicle.
                SelectedObject = value;
                IsSelectedObject = value != null;
                // The version is copied only when a sub-component and a vehicle both exist;
                // clearing the selection leaves the sub-component's version as it was.
                if (_modelloViewModel != null && value != null && value.Veicolo != null) _modelloViewModel.bdVersioneSel = value.Veicolo.Versione;
                OnPropertyChanged("cbdVeicoloClienteSel");
                // cbdEmail is derived from the selection, so it is notified here.
                OnPropertyChanged("cbdEmail");
                RefreshDelegateCommand();
            }
        }

        public int cbdKm
        {
            get { return km; }
            set
            {
                km = value;
                OnPropertyChanged("cbdKm");
            }
        }

        /// <summary>
        /// Indirizzo mail del cliente del veicolo scelto
        /// </summary>
        public string cbdEmail
        {
            // Null when nothing is selected or the vehicle has no customer.
            get { return veicoloClienteSel != null && veicoloClienteSel.Cliente != null ? veicoloClienteSel.Cliente.Email : null; }
        }
        #endregion

        /// <summary>
        /// Espone il veicolo del cliente di un documento con i suoi km
        /// </summary>
        public void LoadVeicoloCliente(VeicoloCliente veicoloCliente, int kmDocumento)
        {
            // Goes through the setter so version, email and command state follow; kilometres are
            // set afterwards and do not depend on the selection.
            cbdVeicoloClienteSel = veicoloCliente;
            cbdKm = kmDocumento;
        }

        public override void ResetComponentOperation()
        {
            // Clears through the setter so the selection flags reset too, then zeroes kilometres
            // before the base reset runs.
            cbdVeicoloClienteSel = null;
            cbdKm = 0;
            base.ResetComponentOperation();
        }

        protected override void ResetDelegateCommandsConditioned()
        {
            RaiseCanExecuteForDelegateCommand(ResetComponentCommand);
        }

        protected override void ResetDelegateCommandsUnConditioned()
        {
        }
    }
}
