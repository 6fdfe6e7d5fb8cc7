/*
 * Shows a list of MivoraOrdine orders for a chosen period and the item details of the selected
 * order. Init and SelectedPeriodCommand request the list from MivoraOrderModel, and
 * SelectedTreeNodeCommand requests the details of the clicked order; the replies arrive through
 * two completion events. Both commands are enabled only while IsBusy is false. Each completion
 * handler clears IsBusy first, so a null reply still unlocks them.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Controls;
using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Service;
using ObreTo.Model;
using ObreTo.Utilities;
using ObreTo.View;

namespace ObreTo.ViewModel
{
    public class UCStoricoRicambistaViewModel : UserControlAbstractViewModel
    {
        public const string MODULE_CODE = "mnuStoricoRicambista";

        private MivoraOrderModel _mivoraOrderModel;
        private List<MivoraOrdine> ordini;
        private MivoraOrdine ordine;

        #region Commands
        private DelegateCommand _selectedTreeNodeCommand;
        public DelegateCommand SelectedTreeNodeCommand
        {
            get { return _selectedTreeNodeCommand; }
            set { _selectedTreeNodeCommand = value; }
        }

        private DelegateCommand _selectedPeriodCommand;
        public DelegateCommand SelectedPeriodCommand
        {
            get { return _selectedPeriodCommand; }
            set { _selectedPeriodCommand = value; }
        }
        #endregion

        public UCStoricoRicambistaViewModel()
            : base()
        {
            InitModels();

            // Both commands share the CanChangeOrder gate, which
            // RefreshViewModelCommandsUnConditioned re-queries.
            SelectedTreeNodeCommand = new DelegateCommand(o => SelectedTreeNodeOperation(o), o => CanChangeOrder);
            SelectedPeriodCommand = new DelegateCommand(o => SelectedPeriodOperation(o), o => CanChangeOrder);
        }

        public override void InitModels()
        {
            _mivoraOrderModel = new MivoraOrderModel();
            _mivoraOrderModel.GetListOrdersCompletedEvent += _mivoraOrderModel_GetListOrdersCompletedEvent;
            _mivoraOrderModel.GetOrderDetailsCompletedEvent += _mivoraOrderModel_GetOrderDetailsCompletedEvent;

            AddBaseModel(_mivoraOrderModel);

            base.InitModels();
        }

        protected override void RefreshViewModelCommandsConditioned()
        {
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
            RaiseCanExecuteForCommand(SelectedPeriodCommand);
            RaiseCanExecuteForCommand(SelectedTreeNodeCommand);
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        public override void DestroyModels()
        {
            _mivoraOrderModel.GetListOrdersCompletedEvent -= _mivoraOrderModel_GetListOrdersCompletedEvent;
            _mivoraOrderModel.GetOrderDetailsCompletedEvent -= _mivoraOrderModel_GetOrderDetailsCompletedEvent;
            base.DestroyModels();
        }

        protected override void LoadDataFromInput()
        {
            // Without input arguments, the list is not loaded from here.
            if (InputArguments == null)
                return;

            this.Init();
        }

        public override void Init()
        {
            // Stays busy until GetListOrdersCompletedEvent arrives; the first load always covers
            // PeriodoEnum.ultimoMese.
            IsBusy = true;
            LoadOrderList();
        }

        public override String GetLabel()
        {
            return LocRM.GetString("UCStoricoRicambista");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("UCStoricoRicambista");
        }

        #region Metodi per la chiamata al servizio    
        void LoadOrderList()
        {
            _mivoraOrderModel.GetListOrders(PeriodoEnum.ultimoMese);
        }

        void _mivoraOrderModel_GetListOrdersCompletedEvent(object sender, EventArgs e)
        {
            // IsBusy is cleared before the null check so that a null reply still unlocks the
            // commands; Ordini is then left unchanged.
            IsBusy = false;
            if (sender == null)
                return;

            Ordini = (List<MivoraOrdine>)sender;
        }

        void _mivoraOrderModel_GetOrderDetailsCompletedEvent(object sender, EventArgs e)
        {
            IsBusy = false;
            if (sender == null)
                return;

            MivoraOrdine order = (MivoraOrdine)sender;
            // A reply is applied only to the order that is still selected, matched by
            // NumeroOrdine, so details arriving after the user picks another order are dropped.
            if (Ordine == null || !Equals(Ordine.NumeroOrdine, order.NumeroOrdine))
                return;

            // Only Articoli is copied; the selected instance keeps all its other fields.
            Ordine.Articoli = order.Articoli; //Aggiorno con i dettagli nella lista principale
        }

        public List<MivoraOrdine> Ordini
        {
            get
            {
                return this.ordini;
            }
            set
            {
                this.ordini = value;
                OnPropertyChanged("Ordini");                
            }
        }

        public MivoraOrdine Ordine
        {
            get
            {
                return this.ordine;
            }
            set
            {
                this.ordine = value;
                OnPropertyChanged("Ordine");
            }
        }

        public Boolean CanChangeOrder
        {
            get { return !IsBusy; }
        }

        private void SelectedTreeNodeOperation(object param)
        {
            // Any other parameter leaves the selection unchanged and sends no details request.
            if (param != null && param is MivoraOrdine)
            {
                this.Ordine = (MivoraOrdine)param;
                getDetailOrder(Ordine);
            }

            // The Ordine setter does not notify VisibilityDetail, so it is raised here on every
            // call.
            OnPropertyChanged("VisibilityDetail"); //Forzo il calcolo della visibilità
        }

        private void SelectedPeriodOperation(object param)
        {
            // Expects the ComboBox itself, whose SelectedValue must be a Coppia whose Key converts
            // to PeriodoEnum; other values throw at the casts.
            if (param != null && param is ComboBox)
            {
                IsBusy = true;
                // List.Clear gives no change notification, so the grid only updates once the reply
                // replaces Ordini.
                if (this.Ordini != null)
                    this.Ordini.Clear();
                this.Ordine = null;
                ComboBox cbo = (ComboBox)param;
                
                _mivoraOrderModel.GetListOrders((PeriodoEnum)((Coppia)cbo.SelectedValue).Key);
            }
        }

        private void getDetailOrder(MivoraOrdine o)
        {
            _mivoraOrderModel.GetDetailsForOrder(o.NumeroOrdine);
        }

        /// <summary>
        /// Builds a new list on each get: one Coppia per PeriodoEnum value, keyed by that value and
        /// labelled with the LocRM string named after it.
        /// </summary>
        public List<Coppia> periodiList
        {
            get
            {
                PeriodoEnum[] valori = (PeriodoEnum[])Enum.GetValues(typeof(PeriodoEnum));
                return valori.Select(val => new Coppia { Key = val, Value = LocRM.GetString(val.ToString()) }).ToList();
            }
        }

        private string periodoSel;
        public string PeriodoSel
        {
            get { return this.periodoSel; }
            set { this.periodoSel = value; }
        }

        /// <summary>
        /// Returns visibility names as strings: "Visible" when an order is selected and "Hidden"
        /// otherwise.
        /// </summary>
        public string VisibilityDetail
        {
            get
            {
                return this.Ordine != null ? "Visible" : "Hidden";
            }
        }
        #endregion
    }
}
