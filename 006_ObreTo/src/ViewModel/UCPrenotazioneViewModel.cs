/*
 * Edits an agenda booking: the resource, the start and end split into separate day and time
 * fields, the customer's vehicle and notes. LoadDataFromInput takes the resource list from the
 * caller, dropping entries with IdRisorsa of zero or less. It then either loads the booking with
 * the given id or builds a one-hour booking from the given start and optional resource and
 * vehicle. Finally it matches the selected resource and starts an asynchronous load of customer
 * vehicles. When the vehicles arrive, the booking's vehicle is swapped for the matching list
 * instance so the selector shows it. Saving inserts or updates and closes with the id, and
 * deleting asks for confirmation first.
 */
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
    /// Prenotazione dell'agenda: risorsa, inizio e fine (data e ora), veicolo del cliente e note
    /// </summary>
    public class UCPrenotazioneViewModel : UserControlAbstractViewModel
    {
        public const string MODULE_CODE = "mnuPrenotazione";
        /// <summary>
        /// Key of the booking id: the caller passes it to open a booking, and SaveOperation returns
        /// the saved id under it.
        /// </summary>
        public const string REF_ID_PRENOTAZIONE = "id_prenotazione";
        public const string REF_RISORSE = "risorse";
        public const string REF_DATA_INIZIO = "dataInizio";
        public const string REF_ID_RISORSA = "idRisorsa";
        /// <summary>
        /// Key for a vehicle the caller wants preselected on a new booking.
        /// </summary>
        public const string REF_VEICOLO_CLIENTE = "veicoloClientePreselezionato";

        #region Fields
        private AgendaModel _agendaModel;
        private VeicoloClienteModel _veicoloClienteModel;
        private List<VeicoloCliente> veicoliClientiList;
        /// <summary>
        /// Replaced in LoadDataFromInput by the loaded booking or by a freshly built one.
        /// </summary>
        private Prenotazione prenotazione = new Prenotazione();
        private List<RisorsaOfficina> risorseList;
        private RisorsaOfficina risorsaSel;
        #endregion

        public UCPrenotazioneViewModel()
        {
            // Models are created before the commands, which use them in their handlers.
            InitModels();
            OkCommand = new DelegateCommand(o => SaveOperation(), o => CanSave);
            DeleteCommand = new DelegateCommand(o => DeleteOperation(), o => CanDelete);
        }

        #region Base Implementation
        public override void InitModels()
        {
            _agendaModel = new AgendaModel();
            _veicoloClienteModel = new VeicoloClienteModel();
            // Detached in DestroyModels; the agenda model is called synchronously and gets no
            // handlers.
            _veicoloClienteModel.OnGetVeicoliClientiCompleted += _veicoloClienteModel_OnGetVeicoliClientiCompleted;
            AddBaseModel(_agendaModel);
            AddBaseModel(_veicoloClienteModel);
            base.InitModels();
        }

        public override void DestroyModels()
        {
            _veicoloClienteModel.OnGetVeicoliClientiCompleted -= _veicoloClienteModel_OnGetVeicoliClientiCompleted;
            base.DestroyModels();
        }

        private void _veicoloClienteModel_OnGetVeicoliClientiCompleted(object sender, VeicoliClientiEventArgs ae)
        {
            // The vehicle list is applied on the UI thread, where the bound properties live.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // il veicolo della prenotazione diventa quello dell'elenco, così resta scelto
                List<VeicoloCliente> elenco = ae.List ?? new List<VeicoloCliente>();
                // Example: if the booking's vehicle has Id 7 and the list holds Id 7, the list
                // instance replaces it; if no entry matches, the booking keeps its own object.
                if (prenotazione.VeicoloCliente != null)
                    prenotazione.VeicoloCliente = elenco.FirstOrDefault(v => v.Id == prenotazione.VeicoloCliente.Id) ?? prenotazione.VeicoloCliente;
                bdVeicoliClientiList = elenco;
                // The vehicle may have been swapped without going through the setter, so the
                // change is announced here without marking the booking as changed.
                OnPropertyChanged("bdVeicoloClienteSel");
            }));
        }

        protected override void LoadDataFromInput()
        {
            // la voce "tutte le risorse" del calendario non è una risorsa da prenotare
            if (InputArguments.ContainsKey(REF_RISORSE) && InputArguments[REF_RISORSE] is List<RisorsaOfficina>)
                bdRisorseList = ((List<RisorsaOfficina>)InputArguments[REF_RISORSE]).Where(r => r.IdRisorsa > 0).ToList();

            if (InputArguments.ContainsKey(REF_ID_PRENOTAZIONE))
            {
                // The id is unboxed directly to int, so any other type throws; if no booking comes
                // back, an empty one is used.
                prenotazione = _agendaModel.GetAppointment((int)InputArguments[REF_ID_PRENOTAZIONE]) ?? new Prenotazione();
            }
            else
            {
                // Example: a start of 9:00 gives an end of 10:00; without a start the current time
                // is used.
                DateTime inizio = InputArguments.ContainsKey(REF_DATA_INIZIO) ? (DateTime)InputArguments[REF_DATA_INIZIO] : DateTime.Now;
                prenotazione = new Prenotazione { DataInizio = inizio, DataFine = inizio.AddHours(1) };
                // A resource id that is not an int is ignored.
                if (InputArguments.ContainsKey(REF_ID_RISORSA) && InputArguments[REF_ID_RISORSA] is int) prenotazione.IdRisorsa = (int)InputArguments[REF_ID_RISORSA];
                if (InputArguments.ContainsKey(REF_VEICOLO_CLIENTE)) prenotazione.VeicoloCliente = InputArguments[REF_VEICOLO_CLIENTE] as VeicoloCliente;
            }
            // With no list or no matching resource the selection is null, which keeps CanSave
            // false.
            risorsaSel = risorseList != null ? risorseList.FirstOrDefault(r => r.IdRisorsa == prenotazione.IdRisorsa) : null;
            // A new booking starts as changed, so it can be saved at once; an existing one needs
            // an edit first.
            IsChanged = State == ViewModelState.New;
            RefreshBinding("bd");
            RefreshDelegateCommand();
            // Started after the booking is set, so the completion handler can match the booking's
            // vehicle in the list.
            _veicoloClienteModel.GetVeicoliClientiLiteAsync();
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
                // Clearing the resource stores -1 as its id.
                prenotazione.IdRisorsa = value != null ? value.IdRisorsa : -1;
                Modificato("bdRisorsaSel");
            }
        }

        /// <summary>
        /// Giorno di inizio (l'ora resta quella di bdOraInizio)
        /// </summary>
        public DateTime bdDataInizio
        {
            get { return prenotazione.DataInizio; }
            set
            {
                // Only the day comes from the picked value. Example: a booking at 14:30 moved to
                // another day keeps 14:30.
                prenotazione.DataInizio = value.Date + prenotazione.DataInizio.TimeOfDay;
                Modificato("bdDataInizio");
            }
        }

        public TimeSpan bdOraInizio
        {
            get { return prenotazione.DataInizio.TimeOfDay; }
            set
            {
                // Only the time changes. Example: setting 09:15 keeps the current day and sets
                // 09:15 on it.
                prenotazione.DataInizio = prenotazione.DataInizio.Date + value;
                Modificato("bdOraInizio");
            }
        }

        /// <summary>
        /// Giorno di fine (l'ora resta quella di bdOraFine)
        /// </summary>
        public DateTime bdDataFine
        {
            get { return prenotazione.DataFine; }
            set
            {
                // Like the start day, the end day keeps the current end time.
                prenotazione.DataFine = value.Date + prenotazione.DataFine.TimeOfDay;
                Modificato("bdDataFine");
            }
        }

        public TimeSpan bdOraFine
        {
            get { return prenotazione.DataFine.TimeOfDay; }
            set
            {
                // Like the start time, the end time keeps the current end day.
                prenotazione.DataFine = prenotazione.DataFine.Date + value;
                Modificato("bdOraFine");
            }
        }

        public List<VeicoloCliente> bdVeicoliClientiList
        {
            get { return veicoliClientiList; }
            set
            {
                veicoliClientiList = value;
                OnPropertyChanged("bdVeicoliClientiList");
            }
        }

        /// <summary>
        /// Veicolo del cliente prenotato (preselezionato dal chiamante o scelto per targa)
        /// </summary>
        public VeicoloCliente bdVeicoloClienteSel
        {
            get { return prenotazione.VeicoloCliente; }
            set
            {
                prenotazione.VeicoloCliente = value;
                Modificato("bdVeicoloClienteSel");
                // bdCliente is derived from the vehicle, so it is announced together with it.
                OnPropertyChanged("bdCliente");
            }
        }

        public string bdCliente
        {
            // Null when there is no vehicle or the vehicle has no customer.
            get { return prenotazione.VeicoloCliente != null && prenotazione.VeicoloCliente.Cliente != null ? prenotazione.VeicoloCliente.Cliente.RagioneSociale : null; }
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
            // Unlike the warehouse screen, every edit marks the booking as changed, even while
            // busy.
            IsChanged = true;
        }

        public override bool CanSave
        {
            // The end must be strictly after the start. Example: start and end both at 10:00 keep
            // OK disabled, and so does a missing resource.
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
            // An Id above 0 updates the booking, otherwise it is inserted; a null result means the
            // save failed.
            Prenotazione salvata = prenotazione.Id > 0 ? _agendaModel.UpdatePrenotazione(prenotazione) : _agendaModel.InsertPrenotazione(prenotazione);
            if (salvata == null)
            {
                ShowMessage(LocRM.GetString("ERR_DB_NOCHANGE"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            IsChanged = false;
            // Returns the id from the saved booking, which for an insert is the new one.
            CloseUserControl(new Dictionary<string, object> { { REF_ID_PRENOTAZIONE, salvata.Id } });
        }

        private void DeleteOperation()
        {
            DialogService.Show(LocRM.GetString("Elimina"), LocRM.GetString("ERR_UC_CONFIRM_DELETE"), MessageBoxButton.YesNo, MessageBoxImage.Question, result =>
            {
                if (!result.Equals(MessageBoxResult.Yes)) return;
                // A result above 0 counts as deleted and closes the view; otherwise an error is
                // shown and the view stays open.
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
