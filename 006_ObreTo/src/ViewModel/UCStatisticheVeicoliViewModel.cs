/*
 * View model for a vehicle statistics screen. Init loads a list of customer vehicles, and the user
 * picks one or types a plate. Three flags choose which document kinds to include, and
 * SearchCommand asks DocumentiModel for the matching documents. Results come back through model
 * events, which set the bound lists and clear IsBusy. Sel, Edit and double-click open
 * UCPreventivoFoglioLavoro in Preventivo or FoglioDiLavoro mode, depending on the selected row's
 * TipoAbstractDocumento. Command availability depends on IsBusy, the selected vehicle, the loaded
 * list and the selected row, so setters call RefreshDelegateCommand when those inputs change.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;

using Mivora.Common.CommonObject;

using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Resource;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.View;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// ViewModel di UCStatisticheVeicoli
    /// </summary>
    public class UCStatisticheVeicoliViewModel : UserControlAbstractViewModel
    {
        #region --- Decl ---

        /// <summary>
        /// Returned by GetModuleCode to identify this module.
        /// </summary>
        public const string MODULE_CODE = "mnuStatOfficina";

        /// <summary>
        /// Model per la ricerca della struttura dati
        /// </summary>
        private DocumentiModel _documentiModel;

        /// <summary>
        /// Model per la gestione dei veicoli del cliente
        /// </summary>
        private VeicoloClienteModel _veicoloClienteModel;

        /// <summary>
        /// Model per la gestione dei clienti
        /// </summary>
        private AnagraficaModel _clienteModel;

        /// <summary>
        /// Backing field for bdAbsDetDocSelected. ClearSearchOperation writes it directly, which
        /// skips that setter's notification and command refresh.
        /// </summary>
        private AbstractDettaglioDocumento absDetDocSelected;

        public bool canLoadDocumenti;

        public bool canOpenDettagliDocumenti;

        /// <summary>
        /// The required-value message comes from the Language resource key ruleTargaRequire.
        /// </summary>
        [Required(ErrorMessageResourceName = "ruleTargaRequire", ErrorMessageResourceType = typeof(Language))]
        public string targa;

        private VeicoloCliente veicoloClienteSelected;

        private List<AbstractDettaglioDocumento> abstractDettaglioDocumentoList;

        private ObservableCollection<VeicoloCliente> veicoliClientiList;

        /// <summary>
        /// All three document kinds start included, and ClearSearchOperation sets them back to
        /// true.
        /// </summary>
        public bool isPreventivi = true;

        public bool isFoglioDiLavoro = true;

        public bool isDocumenti = true;

        #endregion

        #region --- Event  ---

        /// <summary>
        /// Evento Reset della View
        /// </summary>
        public event EventHandler ResetViewEvent;

        #endregion

        #region --- Constructor ---

        public UCStatisticheVeicoliViewModel()
        {
            // Runs first so the models exist and their completion events are wired before any
            // command can execute.
            InitModels();

            SelectionVeicoloClienteChangedCommand = new DelegateCommand(
                SelectionVeicoloClienteChangedOperation,
                o => !IsBusy);

            // Only checks that a document list is loaded. Whether a row is selected, and of which
            // type, is decided inside SelOperation.
            DoubleClickRowCommand = new DelegateCommand(
                DoubleClickRowOperation,
                o => CanOpenDettagliDocumenti);

            ClearSearchCommand = new DelegateCommand(
                o => ClearSearchOperation(),
                o => CanClearSearch);
            SearchCommand = new DelegateCommand(
                o => LoadDocumentiOperation(),
                o => CanLoadDocumenti);
            // SelCommand and EditCommand both end in SelOperation. Sel is enabled for rows with
            // StatoDocumento above 0, and Edit only for rows with StatoDocumento equal to 0.
            SelCommand = new DelegateCommand(
                o => SelOperation(),
                o => CanSel); 
            EditCommand = new DelegateCommand(
                o => EditOperation(),
                o => CanEdit);
        }

        #endregion

        #region --- Implementazione Abstract  ---

        /// <summary>
        /// Carica i Model
        /// </summary>
        public override void InitModels()
        {
            _documentiModel = new DocumentiModel();
            _veicoloClienteModel = new VeicoloClienteModel();
            _clienteModel = new AnagraficaModel();

            // Only these two models report completions here. DestroyModels removes the same two
            // handlers.
            _veicoloClienteModel.OnGetVeicoliClientiCompleted += model_OnGetElencoCompleted;
            _documentiModel.OnGetAbstractDettaglioDocumentoCompleted += documentiModel_OnGetAbstractDettaglioDocumentoCompleted;

            AddBaseModel(_documentiModel);
            AddBaseModel(_veicoloClienteModel);
            AddBaseModel(_clienteModel);

            // Called after the three models are registered with AddBaseModel.
            base.InitModels();
        }

        /// <summary>
        /// Refresh dei comandi della ViewModel generali che dipendono da condizioni
        /// </summary>
        protected override void RefreshViewModelCommandsConditioned()
        {
            RaiseCanExecuteForCommand(DoubleClickRowCommand);
        }

        /// <summary>
        /// Refresh dei comandi della ViewModel generali che non dipendono da condizioni
        /// </summary>
        protected override void RefreshViewModelCommandsUnConditioned()
        {
            // Keeps the vehicle selection command in step with IsBusy.
            RaiseCanExecuteForCommand(SelectionVeicoloClienteChangedCommand);
        }

        /// <summary>
        /// Distrugge i models
        /// </summary>
        public override void DestroyModels()
        {
            // Detaches the handlers added in InitModels, so the models no longer call back into
            // this view model.
            _veicoloClienteModel.OnGetVeicoliClientiCompleted -= model_OnGetElencoCompleted;
            _documentiModel.OnGetAbstractDettaglioDocumentoCompleted -= documentiModel_OnGetAbstractDettaglioDocumentoCompleted;
            base.DestroyModels();
        }
        #endregion Abstract Members

        #region --- CodeBehind ---

        #region --- Command ---

        public virtual bool CanSel
        {
            get { return !IsBusy && CanOpenDettagliDocumenti && bdAbsDetDocSelected != null && bdAbsDetDocSelected.StatoDocumento > 0; }
        }

        public virtual bool CanClearSearch
        {
            // Enabled when any of the three flags was unchecked or a vehicle is selected. With all
            // flags true and no vehicle, !(true) || false gives false, because there is nothing to
            // clear.
            get { return !IsBusy && (!(isDocumenti && isFoglioDiLavoro && isPreventivi) || VeicoloClienteSelected != null); }
        }

        public override bool CanEdit
        {
            get
            {
                return base.CanEdit && CanOpenDettagliDocumenti && bdAbsDetDocSelected != null && bdAbsDetDocSelected.StatoDocumento == 0;
            }
        }

        public bool CanLoadDocumenti
        {
            // The ternary reduces to isDocumenti || isFoglioDiLavoro || isPreventivi, so a search
            // needs a vehicle plus at least one document kind.
            get { return !IsBusy && VeicoloClienteSelected != null && ((isDocumenti || isFoglioDiLavoro) ? true : isPreventivi); }
        }

        public bool CanOpenDettagliDocumenti
        {
            get
            {
                // True only after a search has returned at least one document for the selected
                // vehicle.
                return !IsBusy && VeicoloClienteSelected != null && AbstractDettaglioDocumentoList != null && AbstractDettaglioDocumentoList.Count > 0;
            }
        }
		
		public DelegateCommand SelectionVeicoloClienteChangedCommand { get; set; }
        public DelegateCommand DoubleClickRowCommand { get; set; }
        public DelegateCommand SelectRowCommamd { get; set; }

        
        #endregion
        
        #region --- Binding ---

        public AbstractDettaglioDocumento bdAbsDetDocSelected
        {
            get { return absDetDocSelected; }
            set
            {
                // Commands are refreshed only when the row's TipoAbstractDocumento changes, with a
                // null row counted as an empty type. Moving between two rows of the same type
                // raises no refresh, even if their StatoDocumento differs.
                String _oldTipoAbstractDocumento = absDetDocSelected != null ? absDetDocSelected.TipoAbstractDocumento : string.Empty;
                absDetDocSelected = value;
                OnPropertyChanged("bdAbsDetDocSelected");
                if (!_oldTipoAbstractDocumento.Equals( absDetDocSelected != null ? absDetDocSelected.TipoAbstractDocumento : string.Empty )) RefreshDelegateCommand();
            }
        }

        public string Targa
        {
            get
            {
                // Returns an empty string when there is no vehicle or no Veicolo, so the bound
                // text box never receives null.
                return VeicoloClienteSelected != null && VeicoloClienteSelected.Veicolo != null ? VeicoloClienteSelected.Veicolo.Targa : "";
            }
            set
            {
                // Typing a plate with nothing selected creates a VeicoloCliente and Veicolo on
                // demand. Assigning through VeicoloClienteSelected recomputes State and the
                // notifications.
                if (VeicoloClienteSelected == null)
                {
                    VeicoloClienteSelected = new VeicoloCliente();
                }
                if (VeicoloClienteSelected.Veicolo == null)
                {
                    VeicoloClienteSelected.Veicolo = new Veicolo();
                }
                VeicoloClienteSelected.Veicolo.Targa = value;
                OnPropertyChanged("Targa");
            }
        }

        public bool bdIsSelectedVeicolo
        {
            // Requires a positive Id, so an entry built only by the Targa setter does not count as
            // a selected vehicle while its Id is not positive.
            get { return VeicoloClienteSelected != null && veicoloClienteSelected.Id > 0; }
        }

        public bool bdIsDettagliDocumentiAvailable
        {
            get { return abstractDettaglioDocumentoList != null && abstractDettaglioDocumentoList.Count > 0; }
        }

        public VeicoloCliente VeicoloClienteSelected
        {
            get { return veicoloClienteSelected; }
            set
            {
                // Captures CanLoadDocumenti before the change. The check at the end refreshes
                // commands when that old value differs from bdIsSelectedVeicolo. For example, old
                // false and a vehicle with Id 5 gives !false == true, so commands refresh. Old
                // true with a still-selected vehicle gives no refresh.
                Boolean _oldCanLoadDocumenti = CanLoadDocumenti;
                veicoloClienteSelected = value;
                // State becomes Selected only when both the customer and the vehicle carry
                // positive Ids. Any incomplete or null selection puts the view model in New.
                if (veicoloClienteSelected != null && veicoloClienteSelected.Cliente != null && veicoloClienteSelected.Cliente.Id > 0
                    && veicoloClienteSelected.Veicolo != null && veicoloClienteSelected.Veicolo.Id > 0)
                {
                    State = ViewModelState.Selected;
                }
                else
                {
                    State = ViewModelState.New;
                }
                // Raises change notifications for every derived property that reads
                // veicoloClienteSelected, so the bound labels update together.
                OnPropertyChanged("VeicoloClienteSelected");
                OnPropertyChanged("bdIsSelectedVeicolo");
                OnPropertyChanged("bdCliente");
                OnPropertyChanged("bdMarca");
                OnPropertyChanged("bdDettagliVeicolo");
                if (!_oldCanLoadDocumenti == bdIsSelectedVeicolo) RefreshDelegateCommand();
            }
        }

        public string bdCliente
        {
            get
            {
                // Produces "Codice - RagioneSociale". It needs a positive VeicoloCliente Id and a
                // main registry record, and otherwise returns an empty string.
                if (veicoloClienteSelected != null && veicoloClienteSelected.Cliente != null && veicoloClienteSelected.Id > 0 && veicoloClienteSelected.Cliente.AnagraficaPrincipale != null)
                {
                    return veicoloClienteSelected.Cliente.Codice + " - " + veicoloClienteSelected.Cliente.AnagraficaPrincipale.RagioneSociale;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string bdMarca
        {
            get
            {
                // Shows the vehicle's Modello, or an empty string when none is set.
                if (veicoloClienteSelected != null && veicoloClienteSelected.Modello != null)
                {
                    return veicoloClienteSelected.Modello;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string bdDettagliVeicolo
        {
            get
            {
                if (veicoloClienteSelected != null && veicoloClienteSelected.Modello != null && veicoloClienteSelected.Id > 0 &&
                    veicoloClienteSelected.Veicolo != null)
                {
                    // Joins the localized labels directly with the chassis number, registration
                    // and last inspection values. The result always ends with a trailing " - ".
                    return LocRM.GetString("Telaio") + veicoloClienteSelected.Veicolo.NumeroTelaio + " - " + LocRM.GetString("Immatr") +
                           veicoloClienteSelected.Veicolo.Immatricolazione + " - " + LocRM.GetString("Revis") + veicoloClienteSelected.Veicolo.UltimaRevisione + " - ";
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Lista degli abtractZZZdettaglioDocumenti che soddisfano un criterio di ricerca richiesto all'avvio della view
        /// </summary>
        public List<AbstractDettaglioDocumento> AbstractDettaglioDocumentoList
        {
            get { return abstractDettaglioDocumentoList; }
            set
            {
                // Also notifies bdIsDettagliDocumentiAvailable, which is derived from this list,
                // but does not refresh command availability.
                abstractDettaglioDocumentoList = value;
                OnPropertyChanged("AbstractDettaglioDocumentoList");
                OnPropertyChanged("bdIsDettagliDocumentiAvailable");
            }
        }

        /// <summary>
        /// Lista dei veicoli dei clienti
        /// </summary>
        public ObservableCollection<VeicoloCliente> VeicoliClientiList
        {
            get { return veicoliClientiList; }
            set
            {
                veicoliClientiList = value;
                OnPropertyChanged("VeicoliClientiList");
            }
        }

        /// <summary>
        /// ==TRUE se selezionato il criterio di ricerca
        /// </summary>
        public bool bdIsPreventivi
        {
            get { return isPreventivi; }
            set
            {
                // Changing any search flag drops the loaded documents, so the grid never shows
                // results for a different filter. Commands refresh under the same rule as the
                // VeicoloClienteSelected setter.
                Boolean _oldCanLoadDocumenti = CanLoadDocumenti;
                isPreventivi = value;
                AbstractDettaglioDocumentoList = null;
                if (!_oldCanLoadDocumenti == bdIsSelectedVeicolo) RefreshDelegateCommand();
            }
        }

        /// <summary>
        /// ==TRUE se selezionato il criterio di ricerca
        /// </summary>
        public bool bdIsFoglioDiLavoro
        {
            get { return isFoglioDiLavoro; }
            set
            {
                Boolean _oldCanLoadDocumenti = CanLoadDocumenti;
                isFoglioDiLavoro = value;
                AbstractDettaglioDocumentoList = null;
                if (!_oldCanLoadDocumenti == bdIsSelectedVeicolo) RefreshDelegateCommand();
            }
        }

        /// <summary>
        /// ==TRUE se selezionato il criterio di ricerca
        /// </summary>
        public bool bdIsDocumenti
        {
            get { return isDocumenti; }
            set
            {
                Boolean _oldCanLoadDocumenti = CanLoadDocumenti;
                isDocumenti = value;
                AbstractDettaglioDocumentoList = null;
                if (!_oldCanLoadDocumenti == bdIsSelectedVeicolo) RefreshDelegateCommand();
            }
        }
        
        #endregion Binding

        #region --- EventHandler ---

        private void documentiModel_OnGetAbstractDettaglioDocumentoCompleted(object sender, AbstractDettaglioDocumentoEventArgs addEventArgs)
        {
            // Copies the returned documents into a new list and clears IsBusy, which re-enables
            // the commands gated on it.
            AbstractDettaglioDocumentoList = new List<AbstractDettaglioDocumento>(addEventArgs.List);
            IsBusy = false;
        }

        /// <summary>
        /// Evento lanciato al termine di GET da servizio dell'elenco dei veicoli dei clienti
        /// </summary>
        private void model_OnGetElencoCompleted(object sender, VeicoliClientiEventArgs ae)
        {
            // Fills the vehicle picker with the list requested in Init and ends the busy state
            // that Init set.
            VeicoliClientiList = new ObservableCollection<VeicoloCliente>(ae.List);
            IsBusy = false;
        }

        #endregion

        #region --- Operation ---

        private void ClearSearchOperation()
        {
            // Writes the backing fields directly, bypassing their setters, and then raises the
            // notifications by hand once everything is reset. Only the vehicle goes through its
            // setter, so State returns to New.
            absDetDocSelected = null;
            abstractDettaglioDocumentoList = null;
            isDocumenti = true;
            isFoglioDiLavoro = true;
            isPreventivi = true;

            VeicoloClienteSelected = null;

            OnPropertyChanged("bdIsPreventivi");
            OnPropertyChanged("bdIsFoglioDiLavoro");
            OnPropertyChanged("bdIsDocumenti");
            OnPropertyChanged("VeicoloClienteSelected");
            OnPropertyChanged("bdIsDettagliDocumentiAvailable");

            // Raised last, so the view resets after all bound values are already cleared.
            if (ResetViewEvent != null)
            {
                ResetViewEvent(this, EventArgs.Empty);
            }
        }

        private void SelOperation()
        {
            if (bdAbsDetDocSelected != null)
            {
                // Type "P" opens a Preventivo. Any other non-null type opens a FoglioDiLavoro, and
                // a null type opens nothing.
                if (bdAbsDetDocSelected.TipoAbstractDocumento != null && bdAbsDetDocSelected.TipoAbstractDocumento.Equals("P"))
                {
                    OpenUserControl(bdAbsDetDocSelected, UCPFLState.Preventivo);
                }
                else if (bdAbsDetDocSelected.TipoAbstractDocumento != null)
                {
                    OpenUserControl(bdAbsDetDocSelected, UCPFLState.FoglioDiLavoro);
                }
            }
        }
        
        private void EditOperation()
        {
            // Editing uses the same opening path as selection. The two differ only in their
            // CanExecute condition.
            SelOperation();
        }

        private void DoubleClickRowOperation(object param)
        {
            SelOperation();
        }

        private void LoadDocumentiOperation()
        {
            // Only reachable when CanLoadDocumenti holds, which guarantees a non-null vehicle. The
            // results arrive later through
            // documentiModel_OnGetAbstractDettaglioDocumentoCompleted.
            _documentiModel.GetAbstractDettaglioDocumentoAsync(veicoloClienteSelected.Id, bdIsPreventivi, bdIsFoglioDiLavoro, bdIsDocumenti);
        }

        /// <summary>
        /// Evento di selezione del veicolo cliente
        /// </summary>
        private void SelectionVeicoloClienteChangedOperation(object param)
        {
            try
            {

                // Empties the current list in place before the vehicle changes, so old documents
                // are not shown against a new vehicle.
                if (VeicoloClienteSelected != null && AbstractDettaglioDocumentoList != null)
                {
                    AbstractDettaglioDocumentoList.Clear();
                    OnPropertyChanged("bdIsDettagliDocumentiAvailable");
                }
                               
                // Parameters that are not a VeicoloCliente, including null, leave the selection
                // unchanged.
                if (param != null && param is VeicoloCliente)
                {
                    VeicoloClienteSelected = param as VeicoloCliente;
                }

            }
            catch (Exception e)
            {
                // Exceptions are only logged, never rethrown, so a failed selection leaves the
                // previous state in place.
                Session.Instance.GoLog.Trace(this, e);
            }

        }


        #endregion

        #endregion

        #region --- UserControlAbstractViewModel ---

        public override void Init()
        {
            // IsBusy stays true until model_OnGetElencoCompleted clears it. Until then every
            // command gated on !IsBusy is disabled.
            IsBusy = true;
            _veicoloClienteModel.GetPartialVeicoliClientiAsync();
        }

        //// Store label curr language ////
        public override string GetLabel()
        {
            // Localized screen title under the key UCStatisticheVeicoli.
            return LocRM.GetString("UCStatisticheVeicoli");
        }

        /// <summary>
        /// Imposta LabelNavigationBar, utilizzata nella funzionalità di Modifica Etichetta Nav Bar
        /// </summary>
        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("UCStatisticheVeicoli");
        }

        //// Get code ////
        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }
        #endregion

        #region --- Support Method ---

        /// <summary>
        /// Gestisce l'avvio dello userControl specializzato (PREVENTIVO o FOGLIO DI LAVORO)
        /// </summary>
        private void OpenUserControl(AbstractDettaglioDocumento _absDettDoc, UCPFLState _stateUCPFL)
        {
            //->idTestataDocumento
            if (_absDettDoc != null)
            {
                // The detail screen receives the document Id under the key "idTestataDocumento".
                // It is opened by its full type name, in the mode chosen by SelOperation.
                Dictionary<String, object> localInputArg = new Dictionary<string, object>() { { "idTestataDocumento", _absDettDoc.Id } };
                InstanceIUserControlByClassNameWithParam(typeof(UCPreventivoFoglioLavoro).FullName, localInputArg, ViewModelState.Reload, ViewModelState.Selected, _stateUCPFL);
            }
        }
        #endregion
    }
}
