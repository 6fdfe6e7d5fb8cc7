using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.View;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Scheda di un'anagrafica (cliente e/o fornitore) con il controllo delle anagrafiche gia' presenti
    /// con la stessa ragione sociale, partita iva o codice fiscale
    /// </summary>
    public class UCAnagraficaViewModel : UserControlAbstractViewModel
    {
        public const string MODULE_CODE = "mnuAnagrafiche";
        public const string REF_ID = "Id";
        public const string REF_ANAGRAFICA_TYPE = "anagraficaType";

        #region Events
        public event GenericEventHandler ResetComuneText;
        #endregion

        #region Fields
        private AnagraficaModel _anagraficaModel;
        private Anagrafica anagrafica = new Anagrafica { IsAttivo = true, IsCliente = true };
        private List<Anagrafica> anagraficheAttive;
        private List<Anagrafica> pbListaClientiGrid;
        private bool existAnagWithPartitaIva;
        private bool existAnagWithCodFisc;
        private List<AnagraficaFattura> pbIndirizziFatture;
        private AnagraficaFattura pbIndirizzoFatturaSel;
        #endregion

        public UCAnagraficaViewModel()
        {
            InitModels();
            OkCommand = new DelegateCommand(o => SaveOperation(), o => CanSave);
            DeleteCommand = new DelegateCommand(o => DeleteOperation(), o => CanDelete);
            NuovoIndirizzoFatturaCommand = new DelegateCommand(o => OpenIndirizzoFattura(0, ViewModelState.New), o => anagrafica.Id > 0);
            ModificaIndirizzoFatturaCommand = new DelegateCommand(o => OpenIndirizzoFattura(pbIndirizzoFatturaSel.Id, ViewModelState.Selected), o => pbIndirizzoFatturaSel != null);
        }

        public DelegateCommand NuovoIndirizzoFatturaCommand { get; set; }
        public DelegateCommand ModificaIndirizzoFatturaCommand { get; set; }

        #region Base Implementation
        public override void InitModels()
        {
            _anagraficaModel = new AnagraficaModel();
            _anagraficaModel.OnGetAnagraficaCompleted += _anagraficaModel_OnGetAnagraficaCompleted;
            _anagraficaModel.OnGetElencoAnagraficheFattureCompleted += _anagraficaModel_OnGetElencoAnagraficheFattureCompleted;
            AddBaseModel(_anagraficaModel);
            base.InitModels();
        }

        public override void DestroyModels()
        {
            _anagraficaModel.OnGetAnagraficaCompleted -= _anagraficaModel_OnGetAnagraficaCompleted;
            _anagraficaModel.OnGetElencoAnagraficheFattureCompleted -= _anagraficaModel_OnGetElencoAnagraficheFattureCompleted;
            base.DestroyModels();
        }

        protected override void LoadDataFromInput()
        {
            if (InputArguments.ContainsKey(UCAnagraficaIndirizziFattureViewModel.REF_FATT_SELECTED))
            {
                _anagraficaModel.GetAnagraficheFatturaAsync(anagrafica.Id);
                return;
            }
            if (InputArguments.ContainsKey(REF_ANAGRAFICA_TYPE) && (UCAnagraficheModalitaExclusive)InputArguments[REF_ANAGRAFICA_TYPE] == UCAnagraficheModalitaExclusive.tabFornitori)
            {
                anagrafica.IsCliente = false;
                anagrafica.IsFornitore = true;
            }
            if (InputArguments.ContainsKey(REF_ID)) anagrafica.Id = (int)InputArguments[REF_ID];
            Init();
        }

        public override void Init()
        {
            anagraficheAttive = null;
            if (anagrafica.Id > 0)
            {
                IsBusy = true;
                _anagraficaModel.GetAnagraficaAsync(anagrafica.Id);
            }
            else
            {
                if (ResetComuneText != null) ResetComuneText(null);
                IsChanged = false;
                RefreshBinding("bd");
            }
        }

        private void _anagraficaModel_OnGetAnagraficaCompleted(object sender, AnagraficaEventArgs ae)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (ae.Data != null) anagrafica = ae.Data;
                _anagraficaModel.GetAnagraficheFatturaAsync(anagrafica.Id);
                State = ViewModelState.Selected;
                RefreshBinding("bd");
                SetLabelNavBar();
                IsChanged = false;
                IsBusy = false;
            }), DispatcherPriority.Send);
        }

        private void _anagraficaModel_OnGetElencoAnagraficheFattureCompleted(object sender, AnagraficheFattureEventArgs ae)
        {
            Dispatcher.BeginInvoke(new Action(() => PbIndirizziFatture = ae.Elenco), DispatcherPriority.Send);
        }

        public override string GetLabel()
        {
            return LocRM.GetString(MODULE_CODE);
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("lblAnagrafica") + (string.IsNullOrEmpty(anagrafica.RagioneSociale) ? string.Empty : " " + anagrafica.RagioneSociale);
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        protected override void RefreshViewModelCommandsConditioned()
        {
            RaiseCanExecuteForCommand(NuovoIndirizzoFatturaCommand);
            RaiseCanExecuteForCommand(ModificaIndirizzoFatturaCommand);
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
        }
        #endregion

        #region Properties
        public string bdRagSoc
        {
            get { return anagrafica.RagioneSociale; }
            set { anagrafica.RagioneSociale = value; Modificato("bdRagSoc"); }
        }

        public string bdPartitaIva
        {
            get { return anagrafica.PartitaIva; }
            set { anagrafica.PartitaIva = value; Modificato("bdPartitaIva"); }
        }

        public string bdCodiceFiscale
        {
            get { return anagrafica.CodiceFiscale; }
            set { anagrafica.CodiceFiscale = value; Modificato("bdCodiceFiscale"); }
        }

        public string bdIndirizzo
        {
            get { return anagrafica.Indirizzo; }
            set { anagrafica.Indirizzo = value; Modificato("bdIndirizzo"); }
        }

        public string bdEmail
        {
            get { return anagrafica.Email; }
            set { anagrafica.Email = value; Modificato("bdEmail"); }
        }

        public bool bdIsAttivo
        {
            get { return anagrafica.IsAttivo; }
            set { anagrafica.IsAttivo = value; Modificato("bdIsAttivo"); }
        }

        public bool bdIsCliente
        {
            get { return anagrafica.IsCliente; }
            set { anagrafica.IsCliente = value; Modificato("bdIsCliente"); }
        }

        public bool bdIsFornitore
        {
            get { return anagrafica.IsFornitore; }
            set { anagrafica.IsFornitore = value; Modificato("bdIsFornitore"); }
        }

        private void Modificato(string propertyName)
        {
            OnPropertyChanged(propertyName);
            if (!IsBusy) IsChanged = true;
        }

        /// <summary>
        /// Anagrafiche gia' presenti simili a quella in scheda
        /// </summary>
        public List<Anagrafica> PbListaClientiGrid
        {
            get { return pbListaClientiGrid; }
            set
            {
                pbListaClientiGrid = value;
                OnPropertyChanged("PbListaClientiGrid");
            }
        }

        /// <summary>
        /// Indirizzi di fatturazione dell'anagrafica
        /// </summary>
        public List<AnagraficaFattura> PbIndirizziFatture
        {
            get { return pbIndirizziFatture; }
            set { pbIndirizziFatture = value; OnPropertyChanged("PbIndirizziFatture"); }
        }

        public AnagraficaFattura PbIndirizzoFatturaSel
        {
            get { return pbIndirizzoFatturaSel; }
            set { pbIndirizzoFatturaSel = value; OnPropertyChanged("PbIndirizzoFatturaSel"); RefreshDelegateCommand(); }
        }

        public bool ExistAnagWithPartitaIva
        {
            get { return existAnagWithPartitaIva; }
            set
            {
                existAnagWithPartitaIva = value;
                OnPropertyChanged("ExistAnagWithPartitaIva");
                RefreshDelegateCommand();
            }
        }

        public bool ExistAnagWithCodFisc
        {
            get { return existAnagWithCodFisc; }
            set
            {
                existAnagWithCodFisc = value;
                OnPropertyChanged("ExistAnagWithCodFisc");
                RefreshDelegateCommand();
            }
        }

        public override bool CanSave
        {
            get
            {
                return base.CanSave && IsChanged && !string.IsNullOrWhiteSpace(anagrafica.RagioneSociale)
                    && (Session.Instance.CurrentUser.PIVADuplicatedEnabled || (!existAnagWithPartitaIva && !existAnagWithCodFisc));
            }
        }

        public override bool CanDelete
        {
            get { return base.CanDelete && anagrafica.Id > 0; }
        }
        #endregion

        #region Controllo anagrafiche presenti
        /// <summary>
        /// Cerca tra le anagrafiche attive quelle con la stessa ragione sociale (CONTROL_RAGSOC),
        /// partita iva (CONTROL_PIVA), codice fiscale (CONTROL_CODFIS) o l'una o l'altro (CONTROL_PIVA_CODFIS)
        /// </summary>
        public void LoadSPGridListClienti(string tipoControllo, string valore1, string valore2)
        {
            if (anagraficheAttive == null)
                anagraficheAttive = _anagraficaModel.GetListAnagAttive(AnagraficaModel.ANAGRAFICHE_ALL) ?? new List<Anagrafica>();
            var altre = anagraficheAttive.Where(a => a.Id != anagrafica.Id);

            switch (tipoControllo)
            {
                case "CONTROL_RAGSOC":
                    PbListaClientiGrid = altre.Where(a => a.RagioneSociale != null && a.RagioneSociale.IndexOf(valore1, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
                    return;
                case "CONTROL_PIVA":
                    valore2 = string.Empty;
                    break;
                case "CONTROL_CODFIS":
                    valore1 = string.Empty;
                    break;
            }
            var conPartitaIva = string.IsNullOrWhiteSpace(valore1) ? new List<Anagrafica>() : altre.Where(a => valore1.Equals(a.PartitaIva, StringComparison.OrdinalIgnoreCase)).ToList();
            var conCodFisc = string.IsNullOrWhiteSpace(valore2) ? new List<Anagrafica>() : altre.Where(a => valore2.Equals(a.CodiceFiscale, StringComparison.OrdinalIgnoreCase)).ToList();
            ExistAnagWithPartitaIva = conPartitaIva.Count > 0;
            ExistAnagWithCodFisc = conCodFisc.Count > 0;
            PbListaClientiGrid = conPartitaIva.Union(conCodFisc).ToList();
        }

        public void ResetGridListClienti()
        {
            PbListaClientiGrid = null;
        }
        #endregion

        #region Command
        private void SaveOperation()
        {
            if (anagrafica.Id > 0)
            {
                int res = _anagraficaModel.UpdateAnagrafica(anagrafica);
                if (res < 0)
                {
                    ShowMessage(LocRM.GetString(Utils.GetErrorMessage(res)).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
            }
            else
            {
                Anagrafica nuova = _anagraficaModel.InsertAnagrafica(anagrafica);
                if (nuova == null || nuova.Id <= 0)
                {
                    ShowMessage(LocRM.GetString("ERR_DB_NOCHANGE"), MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
                anagrafica = nuova;
                State = ViewModelState.Selected;
            }
            IsChanged = false;
            SetLabelNavBar();
            CloseUserControl(new Dictionary<string, object> { { REF_ID, anagrafica.Id } });
        }

        private void OpenIndirizzoFattura(int idFattura, ViewModelState stato)
        {
            InstanceIUserControlByClassNameWithParam(typeof(UCAnagraficaIndirizziFatture).FullName, new Dictionary<string, object>
            {
                { UCAnagraficaIndirizziFattureViewModel.REF_FATT_ID, idFattura },
                { UCAnagraficaIndirizziFattureViewModel.REF_ANA_ID, anagrafica.Id },
                { UCAnagraficaIndirizziFattureViewModel.REF_ANA_CLIENTE_DESCR, anagrafica.Codice + " - " + anagrafica.RagioneSociale }
            }, ViewModelState.Wait, stato);
        }

        private void DeleteOperation()
        {
            DialogService.Show(LocRM.GetString("Elimina"), LocRM.GetString("ERR_UC_CONFIRM_DELETE"), MessageBoxButton.YesNo, MessageBoxImage.Question, result =>
            {
                if (!result.Equals(MessageBoxResult.Yes)) return;
                int res = _anagraficaModel.DeleteAnagrafica(anagrafica.Id);
                if (res < 0)
                    ShowMessage(LocRM.GetString(Utils.GetErrorMessage(res)).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Hand);
                else
                {
                    IsChanged = false;
                    CloseUserControl();
                }
            });
        }
        #endregion
    }
}
