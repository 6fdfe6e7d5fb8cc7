/*
 * Drives a filterable list of customer vehicles from which the user picks one record to return to
 * the caller. Filter text is sent to VeicoloClienteModel asynchronously, and the completion event
 * fills VeicoliClienteList and clears IsBusy. In Init, the selected tab index decides which of two
 * tabs is enabled and which navigation label is shown. Changing the index through its property
 * re-runs Init. A record goes back through CloseUserControl only while CanSel holds.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Mivora.Common.CommonObject;
using ObreTo.Command;
using System.Windows;
using ObreTo.Utilities;
using ObreTo.Service;
using DataGridFilterLibrary.Querying;

namespace ObreTo.ViewModel
{
    public class UCVeicoliElencoFilteredViewModel : UserControlAbstractViewModel
    {

        public const string REF_FILTERS = "REF_FILTERS";
        public const string REF_LIST_FILTEED = "REF_LIST_FILTEED";
        public const string REF_LIST_FILTEED_ANAG = "REF_LIST_FILTEED_ANAG";
        /// <summary>
        /// Positions inside the string array passed under REF_FILTERS: 0 is the company-name filter
        /// and 1 is the plate filter.
        /// </summary>
        public const int INDEX_RAGSOC = 0;
        public const int INDEX_TARGA = 1;
        public const string MODULE_CODE = "";
        /// <summary>
        /// Key under which the chosen VeicoloCliente is returned on close.
        /// </summary>
        public const string REF_VEICOLO_CLIENTE = "VeicoloClienteFiltered";
        public const string REF_ANAGRAFICA_SELECTED = "ClienteFiltered";

        private List<VeicoloCliente> veicoliClientiList;
        public List<VeicoloCliente> VeicoliClienteList
        {
            get { return veicoliClientiList; }
            set
            {
                veicoliClientiList = value;
                OnPropertyChanged("VeicoliClienteList");
            }
        }

        private ObreTo.Model.VeicoloClienteModel _veicoloClienteModel;

        public ObreTo.Command.ActiveCommand SearchFromTargaCommand { get; set; }
        public ObreTo.Command.ActiveCommand SearchFromRagSocCommand { get; set; }

        private string filterRagSoc;
        public string bdFilterRagSoc
        {
            get
            {
                return filterRagSoc;
            }
            set
            {
                filterRagSoc = value;
                OnPropertyChanged("bdFilterRagSoc");
            }
        }

        private string filterTarga;
        public string bdFilterTarga
        {
            get
            {
                return filterTarga;
            }
            set
            {
                filterTarga = value;
                OnPropertyChanged("bdFilterTarga");
            }
        }

        private VeicoloCliente recScelto;

        private bool soloClienti;

        private int selectedTabIndex;
        public int SelectedTabIndex
        {
            get
            {
                return selectedTabIndex;
            }
            set {
                bool needToInit = true;
                try
                {
                    // Assigning the current value again still raises the change notification but
                    // skips Init.
                    needToInit = selectedTabIndex != value;

                }
                catch (Exception ex)
                {
                    Session.Instance.GoLog.Trace(this, ex);
                }
                selectedTabIndex = value;
                // Init runs after the field is updated, so it reads the new tab index for the
                // enabled flags and the navigation label.
                if (needToInit)
                    Init();
                OnPropertyChanged("SelectedTabIndex");
            }
        }

        private bool tabAnagraficheEnabled = true;

        public bool bdAnagrafiche
        {
            get
            {
                // When bdSoloClienti is true, the repeated test reduces to true and this returns
                // true. Otherwise it returns the flag set by Init or the setter.
                return bdSoloClienti && bdSoloClienti ? bdSoloClienti : tabAnagraficheEnabled;
            }
            set
            {
                tabAnagraficheEnabled = value;
                OnPropertyChanged("bdAnagrafiche");
            }
        }

        public bool bdSoloClienti
        {
            get
            {
                return soloClienti;
            }
            set
            {
                soloClienti = value;
                OnPropertyChanged("bdSoloClienti");
            }
        }

        private bool tabAnagraficaVeicoloEnabled = true;

        public bool bdAnagraficaVeicolo
        {
            get {
                // When bdSoloClienti is true this returns false. Otherwise it returns the flag set
                // by Init or the setter, so the two tabs mirror each other in that mode.
                return bdSoloClienti && bdSoloClienti ? !bdSoloClienti : tabAnagraficaVeicoloEnabled;
            }
            set
            {
                tabAnagraficaVeicoloEnabled = value;
                OnPropertyChanged("bdAnagraficaVeicolo");
            }
        }

        public UCVeicoliElencoFilteredViewModel() : base()
        {
            InitModels();
            SelCommand = new DelegateCommand((o) => SelOperation(), (o) => CanSel);
            DoubleClickCommand = new DelegateCommand((o) => SelOperation(), (o) => CanSel);
            // Both search commands run the same operation and send both filters together.
            SearchFromTargaCommand = new ObreTo.Command.ActiveCommand((o) => SearchFromFilterOperation());
            SearchFromRagSocCommand = new ObreTo.Command.ActiveCommand((o) => SearchFromFilterOperation());
        }

        public UCVeicoliElencoFilteredViewModel(int tabSelected)
            : this()
        {
            // Writing the field directly skips the Init call made by the property setter. Init
            // runs later from LoadDataFromInput.
            selectedTabIndex = tabSelected;
            OnPropertyChanged("SelectedTabIndex");
        }

        public ObreTo.Command.DelegateCommand DoubleClickCommand { get; set; }

        public override void InitModels()
        {
            _veicoloClienteModel = new ObreTo.Model.VeicoloClienteModel();
            _veicoloClienteModel.OnGetVeicoliClientiCompleted += new ObreTo.Model.VeicoloClienteModel.VeicoliClientiEventHandler(_veicoloClienteModel_OnGetVeicoliClientiCompleted);
            AddBaseModel(_veicoloClienteModel);
            base.InitModels();
        }

        protected override void RefreshViewModelCommandsConditioned()
        {
            // Only DoubleClickCommand is refreshed here. SelCommand is covered by
            // RefreshDelegateCommand in the bdRecScelto setter.
            RaiseCanExecuteForCommand(DoubleClickCommand);
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
            //  NO OP
        }

   
        private void SearchFromFilterOperation()
        {
            // IsBusy stays true until the completion handler clears it.
            IsBusy = true;
            // The search mode is GetByRagSoc whichever command triggered it, with the plate filter
            // passed alongside.
            _veicoloClienteModel.GetVeicoliClienteByFilterAsync(filterRagSoc, filterTarga, VeicoloClienteSearch.GetByRagSoc);
        }

        public override void DestroyModels()
        {
            _veicoloClienteModel.OnGetVeicoliClientiCompleted -= new ObreTo.Model.VeicoloClienteModel.VeicoliClientiEventHandler(_veicoloClienteModel_OnGetVeicoliClientiCompleted);
            base.DestroyModels();
        }

        void _veicoloClienteModel_OnGetVeicoliClientiCompleted(object sender, ObreTo.Utilities.VeicoliClientiEventArgs ae)
        {
            // A null result keeps the previous list, but IsBusy is cleared in either case.
            if (ae.List != null)
            {               
                VeicoliClienteList = ae.List;
            }
            IsBusy = false;
        }

        public override void Init()
        {

            // Assigned through the property so FilteringFinished is hooked. The controller is
            // created once and kept across later Init calls.
            if (QueryControllerVeicoli == null)
                QueryControllerVeicoli = new QueryController();

            RefreshBaseDelegateCommands();

            // The selection is cleared only when a list is already present. It goes through the
            // field, so no change notification or command refresh follows.
            if (VeicoliClienteList != null)
                recScelto = null;

            // Tab 0 enables the customer tab and tab 1 the vehicle tab. Any other index leaves
            // both flags as they were. The fields are written directly, so bdAnagrafiche and
            // bdAnagraficaVeicolo raise no change here.
            switch (selectedTabIndex)
            {
                case 0:
                    tabAnagraficaVeicoloEnabled = false;
                    tabAnagraficheEnabled = true;
                    break;
                case 1:
                    tabAnagraficaVeicoloEnabled = true;
                    tabAnagraficheEnabled = false;
                    break;
            }

            SetLabelNavBar();
            
        }

        public override string GetLabel()
        {
            if (selectedTabIndex == 0)
                return LocRM.GetString("lblAnagrafiche");
            else if (selectedTabIndex == 1)
                return LocRM.GetString("lblAnagraficheVeicoli");
            else
                return LocRM.GetString("lblElencoVeicoli");
        }

        public override void SetLabelNavBar()
        {
            if (selectedTabIndex == 0)
                LabelNavBar = LocRM.GetString("lblAnagrafiche");
            else if (selectedTabIndex == 1)
                LabelNavBar = LocRM.GetString("lblAnagraficheVeicoli");
            else
                LabelNavBar = LocRM.GetString("lblElencoVeicoli");
        }

        public override string GetModuleCode()
        {
            return "";
        }

        private QueryController queryControllerVeicoli;
        public QueryController QueryControllerVeicoli
        {
            get
            {
                return queryControllerVeicoli;
            }
            set
            {
                // Unhooking the old controller before hooking the new one keeps exactly one
                // handler per assigned controller.
                if (queryControllerVeicoli != null)
                    queryControllerVeicoli.FilteringFinished -= BaseFilteringFinished;

                queryControllerVeicoli = value;

                if (queryControllerVeicoli != null)
                    queryControllerVeicoli.FilteringFinished += BaseFilteringFinished;

                OnPropertyChanged("QueryControllerVeicoli");
            }
        }

        public override void Close()
        {
            // The handler is removed before Dispose. The field keeps the disposed controller.
            if (queryControllerVeicoli != null)
            {
                queryControllerVeicoli.FilteringFinished -= BaseFilteringFinished;
                queryControllerVeicoli.Dispose();
            }
            base.Close();
        }

        public bool CanSel
        {
            get
            {
                // Selection is allowed only when the caller state is Wait or CloseOnCallback and a
                // record is chosen.
                return (CallerState == ViewModelState.Wait || CallerState == ViewModelState.CloseOnCallback)
                    && recScelto != null;
            }
        }

        public VeicoloCliente bdRecScelto
        {
            get
            {
                return recScelto;
            }
            set
            {
                bool hadValue = recScelto != null;
                recScelto = value;
                OnPropertyChanged("bdRecScelto");
                // Commands are refreshed only when the value flips between null and non-null, the
                // only change that alters CanSel. Moving from record A to record B does not
                // refresh.
                if (hadValue != (recScelto != null))
                    RefreshDelegateCommand();
            }
        }

        protected void SelOperation()
        {
            CloseUserControl(new Dictionary<string, object> { { REF_VEICOLO_CLIENTE, bdRecScelto } });
        }

        protected override void LoadDataFromInput()
        {
            if (InputArguments.ContainsKey(REF_FILTERS))
            {
                // The array must hold at least two items, or the indexing below throws.
                string[] appFilter = (string[])InputArguments[REF_FILTERS];
                bdFilterRagSoc = appFilter[INDEX_RAGSOC];
                bdFilterTarga = appFilter[INDEX_TARGA];
            }
            if (InputArguments.ContainsKey(REF_LIST_FILTEED))
                VeicoliClienteList = (List<VeicoloCliente>)InputArguments[REF_LIST_FILTEED];
            // Init always runs last, so the tab flags and label follow the filters and list loaded
            // above.
            Init();
        }
    }
}
