using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Utilities;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Prenotazione dell'agenda: risorsa, inizio, fine e note, per il veicolo del cliente eventualmente preselezionato
    /// </summary>
    public class UCPrenotazioneViewModel : UserControlAbstractViewModel
    {
        public const string MODULE_CODE = "mnuPrenotazione";
        public const string REF_ID_PRENOTAZIONE = "id_prenotazione";
        public const string REF_RISORSE = "risorse";
        public const string REF_DATA_INIZIO = "dataInizio";
        public const string REF_ID_RISORSA = "idRisorsa";
        public const string REF_VEICOLO_CLIENTE = "veicoloClientePreselezionato";

        #region Fields
        private AgendaModel _agendaModel;
        private Prenotazione prenotazione = new Prenotazione();
        private List<RisorsaOfficina> risorseList;
        private RisorsaOfficina risorsaSel;
        #endregion

        public UCPrenotazioneViewModel()
        {
            InitModels();
            OkCommand = new DelegateCommand(o => SaveOperation(), o => CanSave);
            DeleteCommand = new DelegateCommand(o => DeleteOperation(), o => CanDelete);
        }

        #region Base Implementation
        public override void InitModels()
        {
            _agendaModel = new AgendaModel();
            AddBaseModel(_agendaModel);
            base.InitModels();
        }

        protected override void LoadDataFromInput()
        {
            if (InputArguments.ContainsKey(REF_RISORSE)) bdRisorseList = InputArguments[REF_RISORSE] as List<RisorsaOfficina>;

            if (InputArguments.ContainsKey(REF_ID_PRENOTAZIONE))
            {
                prenotazione = _agendaModel.GetAppointment((int)InputArguments[REF_ID_PRENOTAZIONE]) ?? new Prenotazione();
            }
            else
            {
                DateTime inizio = InputArguments.ContainsKey(REF_DATA_INIZIO) ? (DateTime)InputArguments[REF_DATA_INIZIO] : DateTime.Now;
                prenotazione = new Prenotazione { DataInizio = inizio, DataFine = inizio.AddHours(1) };
                if (InputArguments.ContainsKey(REF_ID_RISORSA) && InputArguments[REF_ID_RISORSA] is int) prenotazione.IdRisorsa = (int)InputArguments[REF_ID_RISORSA];
                if (InputArguments.ContainsKey(REF_VEICOLO_CLIENTE)) prenotazione.VeicoloCliente = InputArguments[REF_VEICOLO_CLIENTE] as VeicoloCliente;
            }
            risorsaSel = risorseList != null ? risorseList.FirstOrDefault(r => r.IdRisorsa == prenotazione.IdRisorsa) : null;
            IsChanged = State == ViewModelState.New;
            RefreshBinding("bd");
            RefreshDelegateCommand();
        }

        public override string GetLabel()
        {
            return LocRM.GetString("lblPrenotazione");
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

        #region Properties
        public List<RisorsaOfficina> bdRisorseList
        {
            get { return risorseList; }
            set
            {
                risorseList = value;
                OnPropertyChanged("bdRisorseList");
            }
        }

        public RisorsaOfficina bdRisorsaSel
        {
            get { return risorsaSel; }
            set
            {
                risorsaSel = value;
                prenotazione.IdRisorsa = value != null ? value.IdRisorsa : -1;
                Modificato("bdRisorsaSel");
            }
        }

        public DateTime bdDataInizio
        {
            get { return prenotazione.DataInizio; }
            set
            {
                prenotazione.DataInizio = value;
                Modificato("bdDataInizio");
            }
        }

        public DateTime bdDataFine
        {
            get { return prenotazione.DataFine; }
            set
            {
                prenotazione.DataFine = value;
                Modificato("bdDataFine");
            }
        }

        public string bdNote
        {
            get { return prenotazione.Note; }
            set
            {
                prenotazione.Note = value;
                Modificato("bdNote");
            }
        }

        private void Modificato(string propertyName)
        {
            OnPropertyChanged(propertyName);
            IsChanged = true;
        }

        public override bool CanSave
        {
            get { return base.CanSave && IsChanged && risorsaSel != null && prenotazione.DataFine > prenotazione.DataInizio; }
        }

        public override bool CanDelete
        {
            get { return base.CanDelete && prenotazione.Id > 0; }
        }
        #endregion

        #region Command
        private void SaveOperation()
        {
            Prenotazione salvata = prenotazione.Id > 0 ? _agendaModel.UpdatePrenotazione(prenotazione) : _agendaModel.InsertPrenotazione(prenotazione);
            if (salvata == null)
            {
                ShowMessage(LocRM.GetString("ERR_DB_NOCHANGE"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            IsChanged = false;
            CloseUserControl(new Dictionary<string, object> { { REF_ID_PRENOTAZIONE, salvata.Id } });
        }

        private void DeleteOperation()
        {
            DialogService.Show(LocRM.GetString("Elimina"), LocRM.GetString("ERR_UC_CONFIRM_DELETE"), MessageBoxButton.YesNo, MessageBoxImage.Question, result =>
            {
                if (!result.Equals(MessageBoxResult.Yes)) return;
                if (_agendaModel.DeleteAppointment(prenotazione.Id) > 0)
                {
                    IsChanged = false;
                    CloseUserControl();
                }
                else
                    ShowMessage(LocRM.GetString("ERR_DB_NOCHANGE"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            });
        }
        #endregion
    }
}
