/*
 * Loads the vehicle list asynchronously through a VeicoloModel, exposes it with a QueryController
 * for grid filtering, and lets the user create, edit, delete or pick a vehicle. Init sets IsBusy
 * and starts the load, and the model's completion event fills VeicoliList and clears IsBusy. Edit
 * and New dispose the filter controller, open the UCVeicoli control and set a flag so that the
 * next Init refreshes the tab header. When a caller is waiting for a result, selecting closes this
 * control and returns the chosen vehicle under REF_ID.
 */
using DataGridFilterLibrary.Querying;
using Mivora.Common.CommonObject;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.View;

namespace ObreTo.ViewModel
{
    public class UCVeicoliElencoViewModel : UserControlAbstractViewModel
    {
        public const string MODULE_CODE = "";
        /// <summary>
        /// Dictionary key under which SelOperation hands the chosen Veicolo back to the caller when
        /// this control closes.
        /// </summary>
        public const string REF_ID = "Id Veicolo da lista";

        #region Variables

        private ObservableCollection<Veicolo> veicoliList;
        private VeicoloModel _veicoliModel;
        private Veicolo pbRecScelto;
        private bool selFromAnagrafica;
        private QueryController queryControllerVeicoli;

        #endregion Variables

        public DelegateCommand DoubleClickCommand { get; set; }

        /// <summary>
        /// Set to true after EditRecord or NewRecord opens the detail control; the next Init
        /// consumes it to refresh the tab header, then resets it.
        /// </summary>
        private bool isOpenVeicolo = false;

        public UCVeicoliElencoViewModel()
        {
            InitModels();
            NewCommand = new DelegateCommand((o) => NewRecord(), (o) => CanNew);
            EditCommand = new DelegateCommand((o) => EditRecord(), (o) => CanModify);
            DeleteCommand = new DelegateCommand((o) => DeleteRecord(), (o) => CanDelete);
            SelCommand = new DelegateCommand((o) => SelOperation(), (o) => CanSel);
            // Double-click is enabled when either editing or selecting is possible;
            // DoubleClickOperation decides which one runs.
            DoubleClickCommand = new DelegateCommand((o) => DoubleClickOperation(), (o) => CanModify || CanSel);
            ClearSearchCommand = new DelegateCommand((o) => ClearFilter(), (o) => CanClearSearch);
        }

        #region Models

        public override void InitModels()
        {
            _veicoliModel = new VeicoloModel();
            // Subscribed here and removed in DestroyModels, so the handler stops firing once the
            // models are destroyed.
            _veicoliModel.OnGetVeicoliElencoCompleted += _veicoliModel_OnGetVeicoliElencoCompleted;
            AddBaseModel(_veicoliModel);
            base.InitModels();
        }

        protected override void RefreshViewModelCommandsConditioned()
        {
            // Re-queries DoubleClickCommand's CanExecute, whose result depends on PbRecScelto
            // through CanModify and on CallerState through CanSel.
            RaiseCanExecuteForCommand(DoubleClickCommand);
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
        }

        public override void DestroyModels()
        {
            _veicoliModel.OnGetVeicoliElencoCompleted -= _veicoliModel_OnGetVeicoliElencoCompleted;
            base.DestroyModels();
        }

        #endregion Models

        #region --- Inizializzazioni ---

        public override void Init()
        {
            IsBusy = true;
            // The load is asynchronous; IsBusy stays true until the completion handler runs, which
            // also keeps CanClearSearch false in the meantime.
            _veicoliModel.GetVeicoliElencoAsync();
            // A fresh controller on every Init; the property setter detaches BaseFilteringFinished
            // from the old controller before attaching it to the new one.
            QueryControllerVeicoli = new QueryController();

            if (isOpenVeicolo)
            {
                RefreshHeaderTabItemUC();
                isOpenVeicolo = false;
            }
        }

        private void _veicoliModel_OnGetVeicoliElencoCompleted(object sender, Utilities.VeicoliElencoEventArgs e)
        {
            // A null list leaves the previous VeicoliList in place, but IsBusy is cleared either
            // way so the view does not stay busy.
            if (e.List != null)
            {
                // Assigning through the property raises PropertyChanged, so the grid rebinds to
                // the whole new collection.
                VeicoliList = new ObservableCollection<Veicolo>(e.List);
            }
            IsBusy = false;
        }

        public ObservableCollection<Veicolo> VeicoliList
        {
            get { return veicoliList; }
            set
            {
                veicoliList = value;
                OnPropertyChanged("VeicoliList");
            }
        }

        public override string GetLabel()
        {
            return LocRM.GetString("lblElencoVeicoli");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("lblElencoVeicoli");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        public QueryController QueryControllerVeicoli
        {
            get
            {
                return queryControllerVeicoli;
            }
            set
            {
                // Unsubscribing first keeps a replaced controller from still calling
                // BaseFilteringFinished.
                if (queryControllerVeicoli != null) queryControllerVeicoli.FilteringFinished -= BaseFilteringFinished;
                queryControllerVeicoli = value;
                if (queryControllerVeicoli != null) queryControllerVeicoli.FilteringFinished += BaseFilteringFinished;
                OnPropertyChanged("QueryControllerVeicoli");
            }
        }

        public override void Close()
        {
            if (queryControllerVeicoli != null)
            {
                queryControllerVeicoli.FilteringFinished -= BaseFilteringFinished;
                queryControllerVeicoli.Dispose();
            }

            base.Close();
        }

        private void DoubleClickOperation()
        {
            // Selection takes priority: when a caller is waiting (CanSel), double-click returns
            // the row; otherwise it opens the row for editing if CanEdit allows.
            if (CanSel)
                SelOperation();
            else if (CanEdit)
                EditRecord();
        }

        #endregion --- Inizializzazioni ---

        #region Comandi e Azioni

        public bool CanClearSearch
        {
            get
            {
                // Clearing is offered only after the load has finished and the controller has a
                // FilteredCollection.
                return !this.IsBusy && QueryControllerVeicoli != null && QueryControllerVeicoli.FilteredCollection != null;
            }
        }

        public void ClearFilter()
        {
            if (queryControllerVeicoli != null) queryControllerVeicoli.ClearFilter();
        }

        #endregion Comandi e Azioni

        #region

        public Veicolo PbRecScelto
        {
            get { return pbRecScelto; }
            set
            {
                bool wasNull = this.pbRecScelto == null;
                pbRecScelto = value;
                OnPropertyChanged("PbRecScelto");
                // Commands are refreshed only when the selection switches between null and
                // non-null; moving from one vehicle to another does not trigger it, because
                // CanModify and CanDelete only test for null.
                if (!(wasNull == (this.pbRecScelto == null)))
                    RefreshDelegateCommand();
            }
        }

        public bool SelFromAnagrafica
        {
            get
            {
                return selFromAnagrafica;
            }
            set
            {
                selFromAnagrafica = value;
                OnPropertyChanged("SelFromAnagrafica");
            }
        }

        public bool CanModify
        {
            get
            {
                return CanRead && PbRecScelto != null;
            }
        }

        public override bool CanDelete
        {
            get
            {
                return base.CanDelete && PbRecScelto != null;
            }
        }

        public bool CanSel
        {
            get
            {
                // Depends only on how the caller opened this control, not on whether a row is
                // selected; SelOperation returns whatever PbRecScelto holds.
                return CallerState == ViewModelState.Wait || CallerState == ViewModelState.CloseOnCallback;
            }
        }

        public void EditRecord()
        {
            if (PbRecScelto != null)
            {
                if (QueryControllerVeicoli != null)
                {
                    // Setting the property to null also unsubscribes BaseFilteringFinished; Init
                    // creates a new controller when the list is shown again.
                    QueryControllerVeicoli.Dispose();
                    QueryControllerVeicoli = null;
                }

                // The detail control receives the selected vehicle's Id under the key IdVeicolo.
                InstanceIUserControlByClassNameWithParam(typeof(UCVeicoli).FullName, new Dictionary<string, object>() { { "IdVeicolo", PbRecScelto.Id } }
                     , ViewModelState.Reload, ViewModelState.Selected);
                isOpenVeicolo = true;
            }
        }

        public void NewRecord()
        {
            if (QueryControllerVeicoli != null)
            {
                QueryControllerVeicoli.Dispose();
                QueryControllerVeicoli = null;
            }

            // A new record passes IdVeicolo 0 with ViewModelState.New, where EditRecord passes the
            // real Id with ViewModelState.Selected.
            InstanceIUserControlByClassNameWithParam(typeof(UCVeicoli).FullName, new Dictionary<string, object>() { { "IdVeicolo", 0 } }
            , ViewModelState.Reload, ViewModelState.New);
            isOpenVeicolo = true;
        }

        public void DeleteRecord()
        {
            if (PbRecScelto != null)
            {
                try
                {
                    // The deletion runs inside the dialog callback and only when the user answers
                    // Yes.
                    DialogService.Show(LocRM.GetString("Elimina"), LocRM.GetString("ERR_UC_CONFIRM_DELETE"),
                       MessageBoxButton.YesNo, MessageBoxImage.Question, (result) =>
                       {
                           if (result.Equals(MessageBoxResult.Yes))
                           {
                               int returnCode = _veicoliModel.DeleteRecord(pbRecScelto.Id);
                               // A negative return code is mapped to a resource key and localized,
                               // and each "|" in the text becomes a line break; otherwise the list
                               // is reloaded through the same completion handler used by Init.
                               if (returnCode < 0)
                                   ShowMessage(LocRM.GetString(Utils.GetErrorMessage(returnCode)).Replace("|", System.Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Error);
                               else
                               {
                                   _veicoliModel.GetVeicoliElencoAsync();
                               }
                           }
                       }
                    );
                }
                catch (Exception ex)
                {
                    // Exceptions caught here are logged rather than shown to the user.
                    Session.Instance.GoLog.Trace(this, ex);
                }
            }
        }

        protected void SelOperation()
        {
            // Closes this control and returns the current selection to the caller under REF_ID.
            CloseUserControl(new Dictionary<string, object>() {{ REF_ID, PbRecScelto }});
        }

        #endregion

        #region Input

        protected override void LoadDataFromInput()
        {
            // The mere presence of CodiceAnagrafica switches on SelFromAnagrafica; its value is
            // not read here, and Init then reloads the list.
            if (InputArguments.ContainsKey("CodiceAnagrafica"))
            {
                SelFromAnagrafica = true;
                Init();
            }
        }
        #endregion

    }
}
