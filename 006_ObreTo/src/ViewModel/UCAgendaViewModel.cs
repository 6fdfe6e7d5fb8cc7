/*
 * Drives a workshop booking calendar. It loads the workshop resources, then the appointments for
 * the visible period and the chosen resource, and opens booking or print views from what the user
 * picks. Both loads go through the two models, whose completion events are queued on the
 * Dispatcher before the handlers change bound state. Init starts the chain by requesting
 * resources; when they arrive, the list gets a leading sentinel entry and the current week's
 * appointments are requested. Calendar commands keep the chosen view, the shown range and the last
 * clicked slot or appointment in fields, which the Can* properties read to enable or disable
 * actions.
 */
using DevComponents.WpfSchedule;
using DevComponents.WpfSchedule.Model;
using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.View;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Calendar view model. The base class supplies the New/Edit/Delete/Print command properties,
    /// IsBusy, InputArguments and the methods that open other user controls.
    /// </summary>
    public class UCAgendaViewModel : UserControlAbstractViewModel
    {
        /// <summary>
        /// Key in InputArguments that LoadDataFromInput reads as a preselected VeicoloCliente. When
        /// present, NewRecord passes it on and switches the callback state to CloseOnCallback.
        /// </summary>
        public const string REF_VEICOLO_CLIENTE = "appointmentFor";
        /// <summary>
        /// Key in InputArguments that LoadDataFromInput reads as an AbstractDocumento, which
        /// NewRecord forwards to the booking view as "documento".
        /// </summary>
        public const string REF_DOCUMENTO_SELECTED = "documentoSelezionato";
        /// <summary>
        /// Used both as the module code and as the resource key for the localized tab and nav bar
        /// labels.
        /// </summary>
        public const string MODULE_CODE = "mnuPrenotazione";
        #region Properties
        //Model
        private AgendaModel _agendaModel;
        private RisorseModel _risorseModel;
        /// <summary>
        /// Set whenever this view model opens a booking view. The next Init refreshes the header
        /// tab once and then clears it.
        /// </summary>
        private bool isOpenPrenotazione = false;

        /// <summary>
        /// Last clicked calendar item. It is either a real selected appointment or a synthetic
        /// AppointmentView holding only the clicked start time and, in Tag, the resource id.
        /// CanNew, CanEdit and CanDelete all depend on it.
        /// </summary>
        private AppointmentView slotAppointmentSelected;
        /// <summary>
        /// Sentinel entry with id -1 that is put at the head of RisorseList. -1 is the same id that
        /// is sent to the model when no resource is selected.
        /// </summary>
        private readonly RisorsaOfficina allRisorse;

        //Properties
        private CalendarModel _calendarM;
        /// <summary>
        /// The appointments collection is cleared and refilled in place on each load; the object
        /// itself is only replaced in the constructor and dropped in Close.
        /// </summary>
        public CalendarModel CalendarM
        {
            get { return _calendarM; }
            private set
            {
                _calendarM = value;
                OnPropertyChanged("CalendarM");
            }
        }
        private DateTime weekViewStartDate;
        /// <summary>
        /// Monday-to-Sunday range of the shown week. LoadSettingsCalendar sets it, and
        /// ChangeDateOperation later writes the backing fields directly without raising change
        /// notifications.
        /// </summary>
        public DateTime WeekViewStartDate
        {
            get { return weekViewStartDate; }
            set
            {
                weekViewStartDate = value;
                OnPropertyChanged("WeekViewStartDate");
            }
        }
        private DateTime weekViewEndDate;
        public DateTime WeekViewEndDate
        {
            get { return weekViewEndDate; }
            set
            {
                weekViewEndDate = value;
                OnPropertyChanged("WeekViewEndDate");
            }
        }

        private DateTime today;
        public DateTime Today
        {
            get { return today; }
            set
            {
                today = value;
                OnPropertyChanged("Today");
            }
        }

        private DateTime monthViewStartDate;
        public DateTime MonthViewStartDate
        {
            get { return monthViewStartDate; }
            set
            {
                monthViewStartDate = value;
                OnPropertyChanged("MonthViewStartDate");
            }
        }

        private DateTime monthViewEndDate;
        public DateTime MonthViewEndDate
        {
            get { return monthViewEndDate; }
            set
            {
                monthViewEndDate = value;
                OnPropertyChanged("MonthViewEndDate");
            }
        }

        private int timelinePeriodDurationMinutes;
        public int TimelinePeriodDurationMinutes
        {
            get { return timelinePeriodDurationMinutes; }
            set
            {
                timelinePeriodDurationMinutes = value;
                OnPropertyChanged("TimelinePeriodDurationMinutes");
            }
        }
        private int timeSlotDuration;
        public int TimeSlotDuration
        {
            get { return timeSlotDuration; }
            set
            {
                timeSlotDuration = value;
                OnPropertyChanged("TimeSlotDuration");
            }
        }

        private RisorsaOfficina risorsaSelected;
        /// <summary>
        /// Setting this through the property also re-evaluates command availability.
        /// OnGetRisorseOfficinaCompleted writes the field directly and raises the notification by
        /// hand instead.
        /// </summary>
        public RisorsaOfficina RisorsaSelected
        {
            get { return risorsaSelected; }
            set
            {
                risorsaSelected = value;
                OnPropertyChanged("RisorsaSelected");
                RefreshViewModelCommands();
            }
        }

        private VeicoloCliente veicoloClienteSelected;

        private AbstractDocumento documentoSelected;

        private List<RisorsaOfficina> risorseList;
        /// <summary>
        /// The setter re-evaluates commands because CanDoubleClick, CanDateChange and
        /// CanSelectionComboChange all need a non-empty list.
        /// </summary>
        public List<RisorsaOfficina> RisorseList
        {
            get { return risorseList; }
            set
            {
                risorseList = value;
                OnPropertyChanged("RisorseList");
                RefreshViewModelCommands();
            }
        }

        /// <summary>
        /// Booking rows that arrive with the last appointment load. PrintRecords passes them to the
        /// report.
        /// </summary>
        private List<Prenotazione> prenotazioniList;

        /// <summary>
        /// Chooses which date range LoadAppointments, ChangeDateOperation and PrintRecords use.
        /// Init resets it to Week, and CalendarChangeViewOperation updates it.
        /// </summary>
        private eCalendarView selectedView;

        //Command
        public DelegateCommand DoubleClickCommand { get; private set; }
        public DelegateCommand DateChangedCommand { get; private set; }
        public DelegateCommand SelectionComboChangedCommand { get; private set; }
        public DelegateCommand CalendarClickCommand { get; private set; }
        public DelegateCommand CalendarAppointmentChangedCommand { get; private set; }
        public DelegateCommand CalendarChangeViewCommand { get; private set; }
        public ActiveCommand CalendarLoadedCommand { get; private set; }

        #endregion

        #region Constructors
        /// <summary>
        /// The order matters: the models are wired first, and CalendarM must exist before
        /// LoadSettingsCalendar, which sets working hours on its WorkDays.
        /// </summary>
        public UCAgendaViewModel()
            : base ()
        {
            InitModels();

            CalendarM = new CalendarModel();

            LoadSettingsCalendar();

            //Comandi
            NewCommand = new DelegateCommand(o => NewRecord(), o => this.CanNew);
            EditCommand = new DelegateCommand(o => EditRecord(), o => this.CanEdit);
            DeleteCommand = new DelegateCommand(o => DeleteRecord(), o => this.CanDelete);
            PrintCommand = new DelegateCommand(o => PrintRecords(), o => this.CanPrint);
            DoubleClickCommand = new DelegateCommand(ChooseOperation, o => this.CanDoubleClick);
            DateChangedCommand = new DelegateCommand(ChangeDateOperation, o => this.CanDateChange);
            SelectionComboChangedCommand = new DelegateCommand(ChangeSelectionComboOperation, o => this.CanSelectionComboChange);
            CalendarClickCommand = new DelegateCommand(CalendarClickOperation, o => this.CanClick);
            CalendarLoadedCommand = new ActiveCommand(CalendarLoadedOperation);
            CalendarAppointmentChangedCommand = new DelegateCommand(CalendarAppointmentChangedOperation, o => this.CanChange);
            CalendarChangeViewCommand = new DelegateCommand(CalendarChangeViewOperation, o => this.CanDateChange);
            //Others
            allRisorse = new RisorsaOfficina(-1, TipoRisorsa.Tutte.ToString(), -1, true);
        }
        #endregion

        #region Events
        /// <summary>
        /// Delegate for the completion of the workshop resources loading
        /// </summary>
        /// <param name="ae"></param>
        public delegate void HandlerRisorseOfficinaComplete(RisorseOfficinaEventArgs ae);
        /// <summary>
        /// Delegate for the completion of the appointments loading
        /// </summary>
        /// <param name="ae"></param>
        /// <param name="pr"></param>
        public delegate void HandlerAppointmentsComplete(AppointmentsEventArgs ae, PrenotazioneEventArgs pr);
        #endregion

        #region Methods
        /// <summary>
        /// Subscribes to both completion events before registering the models with the base class;
        /// DestroyModels removes the same two handlers.
        /// </summary>
        public override void InitModels()
        {
            _agendaModel = new AgendaModel();
            _agendaModel.OnGetAppointmentsCompleted += _agendaModel_OnGetAppointmentsCompleted;
            _risorseModel = new RisorseModel();
            _risorseModel.OnGetElencoCompleted += _risorseModel_OnGetElencoCompleted;
            AddBaseModel(_agendaModel);
            AddBaseModel(_risorseModel);
            base.InitModels();
        }

        /// <summary>
        /// Raises CanExecute for the commands that depend on the resource list, the busy state or
        /// the selection; CalendarClickCommand is handled in the unconditioned group below.
        /// </summary>
        protected override void RefreshViewModelCommandsConditioned()
        {
            RaiseCanExecuteForCommand(DoubleClickCommand);
            RaiseCanExecuteForCommand(DateChangedCommand);
            RaiseCanExecuteForCommand(SelectionComboChangedCommand);
            RaiseCanExecuteForCommand(CalendarAppointmentChangedCommand);
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
            RaiseCanExecuteForCommand(CalendarClickCommand);
        }

        public override void Close()
        {
            // Empties the appointment collection and drops the model reference before the base
            // close runs.
            if (_calendarM != null && _calendarM.Appointments != null)
                _calendarM.Appointments.Clear();
            _calendarM = null;
            base.Close();
        }

        public override void DestroyModels()
        {
            _agendaModel.OnGetAppointmentsCompleted -= _agendaModel_OnGetAppointmentsCompleted;
            _risorseModel.OnGetElencoCompleted -= _risorseModel_OnGetElencoCompleted;
            base.DestroyModels();
        }

        void _risorseModel_OnGetElencoCompleted(object sender, RisorseOfficinaEventArgs roe)
        {
            // The resource event is queued on the Dispatcher at Send priority, so RisorseList and
            // the commands are updated on the dispatcher's thread.
            Dispatcher.BeginInvoke(new HandlerRisorseOfficinaComplete(this.OnGetRisorseOfficinaCompleted), DispatcherPriority.Send, roe);
        }

        //Methods
        private void OnGetRisorseOfficinaCompleted(RisorseOfficinaEventArgs roe)
        {
            // The sentinel comes first, so the combo opens on it. For example, three loaded
            // resources produce four entries, with ids -1 followed by the three loaded ids.
            List<RisorsaOfficina> newRisorse = new List<RisorsaOfficina>() { allRisorse };
            newRisorse.AddRange(roe.Elenco.ToList());
            RisorseList = newRisorse;
            // The field is written directly, so the property setter's RefreshViewModelCommands is
            // skipped; the RisorseList setter just before has already refreshed the commands.
            risorsaSelected = allRisorse;

            OnPropertyChanged("RisorsaSelected");

            // Requests the current week's appointments with resource id -1, matching the sentinel
            // just selected. This uses the week range whatever the selected view is.
            _agendaModel.GetAppointmentsAsync(WeekViewStartDate, WeekViewEndDate, -1);
        }


        void _agendaModel_OnGetAppointmentsCompleted(object sender, AppointmentsEventArgs ae, PrenotazioneEventArgs pr)
        {
            // Queued on the Dispatcher like the resource event, so the bound appointment
            // collection is changed on the dispatcher's thread.
            Dispatcher.BeginInvoke(new HandlerAppointmentsComplete(this.OnGetAppointmentsComplete), DispatcherPriority.Send, ae, pr);
        }

        /// <summary>
        /// Execute the command on load data
        /// </summary>
        private void OnGetAppointmentsComplete(AppointmentsEventArgs ae, PrenotazioneEventArgs pr)
        {
            // Cleared and refilled rather than replaced, so the calendar keeps the same collection
            // instance.
            CalendarM.Appointments.Clear();
            foreach (var app in ae.List)
            {
                CalendarM.Appointments.Add(app);
            }

            prenotazioniList = pr.List;
            OnPropertyChanged("CalendarM");

            // Ends the busy state started by Init or ChangeSelectionComboOperation, which in turn
            // re-enables the commands that check IsBusy.
            IsBusy = false;
        }

        /// <summary>
        /// Init service
        /// </summary>
        public override void Init()
        {
            base.Init();

            // Busy stays on through both loads and is only cleared when the appointments arrive.
            IsBusy = true;
            _risorseModel.GetElencoAsync(TipoRisorsa.Tutte);

            selectedView = eCalendarView.Week;

            // True only after a booking view has been opened from here, so the header tab is
            // refreshed on the first Init after that.
            if (isOpenPrenotazione == true)
            {
                RefreshHeaderTabItemUC();
                isOpenPrenotazione = false;
            }
        }

        /// <summary>
        /// Get Label
        /// </summary>
        public override string GetLabel()
        {
            return LocRM.GetString(UCAgendaViewModel.MODULE_CODE);
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString(UCAgendaViewModel.MODULE_CODE);
        }

        /// <summary>
        /// Get Module code
        /// </summary>
        public override string GetModuleCode()
        {
            return UCAgendaViewModel.MODULE_CODE;
        }

        /// <summary>
        /// Uses the selected resource's id, or -1 when none is selected. Results come back through
        /// _agendaModel_OnGetAppointmentsCompleted.
        /// </summary>
        private void LoadAppointments(DateTime startDate, DateTime endDate)
        {
            int id_risorsa = this.risorsaSelected != null ? this.risorsaSelected.IdRisorsa : -1;
            _agendaModel.GetAppointmentsAsync(startDate, endDate, id_risorsa);
        }

        /// <summary>
        /// Reloads the range of the current view. Week is the default, so any view other than Month
        /// or Day also uses the week range.
        /// </summary>
        private void LoadAppointments()
        {

            DateTime startDate = this.WeekViewStartDate;
            DateTime endDate = this.WeekViewEndDate;

            if (selectedView.Equals(eCalendarView.Month))
            {
                startDate = this.MonthViewStartDate;
                endDate = this.MonthViewEndDate;
            }
            else if (selectedView.Equals(eCalendarView.Day))
            {
                // Day view asks for a single day, so start and end are the same date.
                startDate = Today;
                endDate = Today;
            }

            LoadAppointments(startDate, endDate);
        }
        #endregion

        #region Load & Save
        /// <summary>
        /// Load object for reference key
        /// </summary>
        protected override void LoadDataFromInput()
        {
            // Both keys are optional. A value that is present but of another type makes the cast
            // throw.
            if (InputArguments.ContainsKey(UCAgendaViewModel.REF_VEICOLO_CLIENTE))
            {
                veicoloClienteSelected = (VeicoloCliente)InputArguments[UCAgendaViewModel.REF_VEICOLO_CLIENTE];
            }

            if (InputArguments.ContainsKey(UCAgendaViewModel.REF_DOCUMENTO_SELECTED))
            {
                documentoSelected = (AbstractDocumento)InputArguments[UCAgendaViewModel.REF_DOCUMENTO_SELECTED];
            }

            // Init Usercontrol state
            this.Init();
        }

        /// <summary>
        /// Set the calendar dates and working hours
        /// </summary>
        private void LoadSettingsCalendar()
        {
            DateTime today = DateTime.Today;
            Today = DateTime.Today;

            // DayOfWeek counts from Sunday = 0, so dow is 0 on Monday and -1 on Sunday. On a
            // Wednesday, DayOfWeek is 3, dow is 2, the start is two days back (Monday) and the end
            // is six days after that (Sunday).
            int dow = (int)today.DayOfWeek - 1;

            if (dow >= 0)
            {
                WeekViewStartDate = today.AddDays(-dow);
                WeekViewEndDate = WeekViewStartDate.AddDays(6);
            }
            else
            {
                // Sunday case: dow + 1 is 0, so the week ends today and starts six days earlier,
                // on the Monday.
                WeekViewEndDate = today.AddDays(dow + 1);
                WeekViewStartDate = WeekViewEndDate.AddDays(-6);
            }

            try
            {
                // StartWorkHour and EndWorkHour are read as [hour, minute] pairs. Any exception
                // here is traced, and the settings not yet applied keep their previous values.
                WorkTime startTime = new WorkTime { Hour = Session.Instance.CurrentUser.StartWorkHour[0], Minute = Session.Instance.CurrentUser.StartWorkHour[1] };
                WorkTime endTime = new WorkTime { Hour = Session.Instance.CurrentUser.EndWorkHour[0], Minute = Session.Instance.CurrentUser.EndWorkHour[1] };
                TimeSlotDuration = Session.Instance.CurrentUser.PeriodDuration;

                // The same working hours are applied to every WorkDay of the calendar model.
                foreach (WorkDay w in _calendarM.WorkDays)
                {
                    w.WorkStartTime = startTime;
                    w.WorkEndTime = endTime;
                }

                TimelinePeriodDurationMinutes = Session.Instance.CurrentUser.PeriodDuration;
            }
            catch (Exception e)
            {
                Session.Instance.GoLog.Trace(this, e);
            }
        }

        /// <summary>
        /// Load the appointments of the selected resource
        /// </summary>
        private void ChangeSelectionComboOperation(object param)
        {
            // Reloads for the newly chosen resource over the week range, whatever view is shown.
            int id_risorsa = this.risorsaSelected != null ? this.risorsaSelected.IdRisorsa : -1;
            try
            {
                IsBusy = true;
                _agendaModel.GetAppointmentsAsync(WeekViewStartDate, WeekViewEndDate, id_risorsa);
            }
            catch (Exception e)
            {
                // IsBusy is reset here only if starting the request throws; otherwise the
                // completion handler clears it.
                IsBusy = false;
                Session.Instance.GoLog.Trace(this, e);
            }
        }

        /// <summary>
        /// Save the new dates of the moved appointment
        /// </summary>
        private void CalendarAppointmentChangedOperation(object param)
        {
            try
            {
                // Only the first selected appointment is saved, using its id and its current start
                // and end times.
                CalendarView calendarView = param as CalendarView;
                if (calendarView != null && calendarView.SelectedAppointments.Count > 0)
                {
                    AppointmentView appV = calendarView.SelectedAppointments[0];
                    this._agendaModel.UpdateAppointmentDate(appV.Appointment.Id, appV.Appointment.StartTime, appV.Appointment.EndTime);
                }

            }
            catch (Exception e)
            {
                // A failed save also clears the stored selection, which disables edit and delete
                // until the next click.
                slotAppointmentSelected = null;
                Session.Instance.GoLog.Trace(this, e);
            }
            RefreshDelegateCommand();
        }

        /// <summary>
        /// Store the selected appointment or slot
        /// </summary>
        private void CalendarClickOperation(object param)
        {
            try
            {
                // An existing appointment is kept as it is. An empty slot becomes a synthetic
                // AppointmentView whose Tag carries the selected resource id, or -1 when none is
                // selected; NewRecord and ChooseOperation read that Tag.
                if (param != null)
                {
                    CalendarView calendarView = param as CalendarView;
                    if (calendarView != null && calendarView.SelectedAppointments.Count > 0)
                    {
                        slotAppointmentSelected = calendarView.SelectedAppointments[0];
                    }
                    else
                    {
                        if (calendarView != null)
                            slotAppointmentSelected = new AppointmentView() { StartTime = calendarView.DateSelectionStart, Tag = this.risorsaSelected != null ? this.risorsaSelected.IdRisorsa : -1 };
                    }
                }
            }
            catch (Exception e)
            {
                slotAppointmentSelected = null;
                Session.Instance.GoLog.Trace(this, e);
            }
            // The selection changed, so the commands are re-evaluated for CanNew, CanEdit and
            // CanDelete.
            RefreshDelegateCommand();
        }

        /// <summary>
        /// Scroll the calendar to the start of the working day
        /// </summary>
        private void CalendarLoadedOperation(object param)
        {
            try
            {
                if (param != null)
                {
                    CalendarView calendarView = param as CalendarView;
                    if (calendarView != null)
                    {
                        // Scrolls to the user's configured start hour and minute, using the same
                        // array layout as in LoadSettingsCalendar.
                        calendarView.ScrollToTime(Session.Instance.CurrentUser.StartWorkHour[0], Session.Instance.CurrentUser.StartWorkHour[1]);
                    }
                }
            }
            catch (Exception e)
            {
                slotAppointmentSelected = null;
                Session.Instance.GoLog.Trace(this, e);
            }
            RefreshDelegateCommand();
        }

        /// <summary>
        /// Open the booking for the selected appointment or slot
        /// </summary>
        private void ChooseOperation(object param)
        {
            CalendarView calendarView = param as CalendarView;
            // A double click on an appointment opens that booking by id in Selected state. A
            // double click on an empty slot opens a new booking instead.
            if (calendarView != null && calendarView.SelectedAppointments.Count > 0)
            {
                AppointmentView appV = calendarView.SelectedAppointments[0];
                if (appV != null && appV.Appointment != null)
                {
                    InstanceIUserControlByClassNameWithParam(typeof(UCPrenotazione).FullName, 
                                                             new Dictionary<string, object>() { { "id_prenotazione", appV.Appointment.Id }, { "risorse", this.risorseList } },
                                                             ViewModelState.Reload, ViewModelState.Selected);
                    isOpenPrenotazione = true;
                }
            }
            else
            {
                if (calendarView != null && calendarView.DateSelectionStart != null)
                {
                    InstanceIUserControlByClassNameWithParam(typeof(UCPrenotazione).FullName,
                                                             new Dictionary<string, object>() { { "dataInizio", calendarView.DateSelectionStart }, { "idRisorsa", (this.slotAppointmentSelected != null && this.slotAppointmentSelected.Tag != null) ? this.slotAppointmentSelected.Tag : -1 }, { "risorse", this.risorseList } }, 
                                                             ViewModelState.Reload, ViewModelState.New);
                    isOpenPrenotazione = true;
                }
                else
                {
                    // Neither an appointment nor a slot start is available, so the visible range
                    // is reloaded instead.
                    ChangeDateOperation(calendarView);
                }
            }
        }

        /// <summary>
        /// Load the appointments of the displayed period
        /// </summary>
        private void ChangeDateOperation(object param)
        {
            CalendarView calendarView = param as CalendarView;
            if (calendarView != null)
            {
                // The week range is the default for views other than Month, Week and Day.
                DateTime startDate = calendarView.WeekViewStartDate;
                DateTime endDate = calendarView.WeekViewEndDate;

                if (selectedView.Equals(eCalendarView.Month))
                {
                    startDate = calendarView.MonthViewStartDate;
                    endDate = calendarView.MonthViewEndDate;
                    // The backing fields are written directly, so the Month/Week range properties
                    // change without raising notifications. PrintRecords and LoadAppointments read
                    // these values afterwards.
                    this.monthViewStartDate = calendarView.MonthViewStartDate;
                    this.monthViewEndDate = calendarView.MonthViewEndDate;
                }
                else if (selectedView.Equals(eCalendarView.Week))
                {
                    startDate = calendarView.WeekViewStartDate;
                    endDate = calendarView.WeekViewEndDate;
                    this.weekViewStartDate = calendarView.WeekViewStartDate;
                    this.weekViewEndDate = calendarView.WeekViewEndDate;
                }
                else if (selectedView.Equals(eCalendarView.Day))
                {
                    startDate = calendarView.DayViewDate;
                    endDate = calendarView.DayViewDate;
                    // In Day view, start and end are both DayViewDate, and the today field follows
                    // the shown day.
                    this.today = calendarView.DayViewDate;
                }

                LoadAppointments(startDate, endDate);
            }
        }

        /// <summary>
        /// Store the selected view and load its appointments
        /// </summary>
        private void CalendarChangeViewOperation(object param)
        {
            CalendarView calendarView = param as CalendarView;
            if (calendarView != null)
            {
                // The view is stored first so that ChangeDateOperation picks the range that
                // matches it. If param is not a CalendarView, the view stays the same and
                // ChangeDateOperation does nothing.
                selectedView = calendarView.SelectedView;
            }
            ChangeDateOperation(param);
        }
        #endregion

        #region Commands

        /// <summary>
        /// New record
        /// </summary>
        private void NewRecord()
        {
            try
            {
                // Relies on CanNew having ensured a stored slot. Tag is the resource id from the
                // click, or -1.
                Dictionary<string, object> args = new Dictionary<string, object>() { { "dataInizio", this.slotAppointmentSelected.StartTime }, { "idRisorsa", this.slotAppointmentSelected.Tag }, { "risorse", this.risorseList } };
                ViewModelState stateClb = ViewModelState.Reload;
                // When the view was opened with a preselected vehicle or a document, that is
                // passed on and the callback state becomes CloseOnCallback instead of Reload. If
                // both are present, both keys are added.
                if (this.veicoloClienteSelected != null)
                {
                    args.Add("veicoloClientePreselezionato", this.veicoloClienteSelected);
                    stateClb = ViewModelState.CloseOnCallback;
                }
                if (this.documentoSelected != null)
                {
                    args.Add("documento", this.documentoSelected);
                    stateClb = ViewModelState.CloseOnCallback;
                }
                InstanceIUserControlByClassNameWithParam(typeof(UCPrenotazione).FullName, args, stateClb, ViewModelState.New);
                isOpenPrenotazione = true;
            }
            catch (Exception e)
            {
                Session.Instance.GoLog.Trace(this, e);
            }
        }

        /// <summary>
        /// Edit selected record
        /// </summary>
        private void EditRecord()
        {
            try
            {
                // Opens the stored appointment by id in Selected state. CanEdit has already
                // checked that the id is positive.
                InstanceIUserControlByClassNameWithParam(typeof(UCPrenotazione).FullName,
                                                         new Dictionary<string, object>() { { "id_prenotazione", this.slotAppointmentSelected.Appointment.Id }, { "risorse", this.risorseList } }, 
                                                         ViewModelState.Reload, ViewModelState.Selected);
                isOpenPrenotazione = true;
            }
            catch (Exception e)
            {
                Session.Instance.GoLog.Trace(this, e);
            }
        }

        /// <summary>
        /// Delete selected record.
        /// </summary>
        private void DeleteRecord()
        {
            try
            {
                // The actual deletion happens in DeleteRecordCallback, once the user answers the
                // dialog.
                DialogService.Show(LocRM.GetString("Elimina"), LocRM.GetString("ERR_UC_CONFIRM_DELETE"), System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question, DeleteRecordCallback);
            }
            catch (Exception e)
            {
                Session.Instance.GoLog.Trace(this, e);
            }
        }

        private void DeleteRecordCallback(MessageBoxResult result)
        {
            if (result.Equals(MessageBoxResult.Yes))
            {
                // A return of 0 is shown as an "unchanged" message. Any other result reloads the
                // current view's range, so the deleted item disappears.
                if (_agendaModel.DeleteAppointment(slotAppointmentSelected.Appointment.Id) == 0)
                    ShowMessage(LocRM.GetString("ERR_DB_NOCHANGE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                else
                    LoadAppointments();
            }
        }

        /// <summary>
        /// Print selected records.
        /// </summary>
        private void PrintRecords()
        {
            try
            {
                // Only prints when the calendar holds appointments. The rows come from
                // prenotazioniList, stored by the last load.
                if (this.CalendarM != null && this.CalendarM.Appointments != null && this.CalendarM.Appointments.Count > 0)
                {
                    InstanceIUserControlByClassNameWithParam(typeof(UCPrintReport).FullName, 
                                                             new Dictionary<string, object>() 
                                                             { 
                                                                { "reportIenumerable", prenotazioniList }, 
                                                                { "Rpt_DataDa", selectedView.Equals(eCalendarView.Month) ? monthViewStartDate : (selectedView.Equals(eCalendarView.Week) ? weekViewStartDate : (selectedView.Equals(eCalendarView.Day) ? DateTime.Today : DateTime.MinValue)) },
                                                                { "Rpt_DataAL", selectedView.Equals(eCalendarView.Month) ? monthViewEndDate : (selectedView.Equals(eCalendarView.Week) ? weekViewEndDate : (selectedView.Equals(eCalendarView.Day) ? DateTime.Today : DateTime.MinValue)) }
                                                             }, 
                                                             ViewModelState.None, ViewModelState.Filtered, ReportEnum.Prenotazioni);
                }
            }
            catch (Exception e)
            {
                Session.Instance.GoLog.Trace(this, e);
            }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Builds one Prenotazione per appointment, carrying only the appointment id.
        /// </summary>
        private List<Prenotazione> ConvertListAppointmentsToPrenotazione(AppointmentCollection appointments)
        {
            List<Prenotazione> prenotazioni = new List<Prenotazione>();
            foreach (Appointment app in appointments)
            {
                Prenotazione p = new Prenotazione() { Id = app.Id };
                p.Id = app.Id;
                prenotazioni.Add(p);
            }

            return prenotazioni;
        }
        #endregion

        #region Properties commands
        public bool CanClick
        {
            get { return !IsBusy; }
        }

        public bool CanChange
        {
            // Drag changes are allowed when either editing or creating is permitted by the base
            // class.
            get { return base.CanEdit || base.CanNew; }
        }

        public bool CanDoubleClick
        {
            // Disabled while a preselected vehicle is set, so in that mode a booking can only be
            // started through NewCommand.
            get { return (base.CanEdit || base.CanNew) && (this.RisorseList != null && this.RisorseList.Count > 0) && this.veicoloClienteSelected == null; }
        }

        public bool CanDateChange
        {
            // Date navigation waits until no load is running and at least the resource list
            // (including the sentinel) has arrived.
            get { return !IsBusy && this.RisorseList != null && this.RisorseList.Count > 0; }
        }

        /// <summary>
        /// True if NewCommand is enabled.
        /// </summary>
        public override bool CanNew
        {
            // Needs a clicked slot or appointment. A real appointment also qualifies, since its
            // start time comes along with it.
            get { return base.CanNew && slotAppointmentSelected != null && slotAppointmentSelected.StartTime != null; }
        }

        /// <summary>
        /// True if EditCommand is enabled.
        /// </summary>
        public override bool CanEdit
        {
            // Edit is gated by read permission, not edit permission, and only applies to stored
            // appointments with a positive id. It is off while a preselected vehicle is set.
            get { return base.CanRead && slotAppointmentSelected != null && slotAppointmentSelected.Appointment != null && slotAppointmentSelected.Appointment.Id > 0 && this.veicoloClienteSelected == null; }
        }

        /// <summary>
        /// True if DeleteCommand is enabled.
        /// </summary>
        public override bool CanDelete
        {
            // Same selection rules as CanEdit, but gated by the base delete permission.
            get { return base.CanDelete && slotAppointmentSelected != null && slotAppointmentSelected.Appointment != null && slotAppointmentSelected.Appointment.Id > 0 && this.veicoloClienteSelected == null; }
        }

        /// <summary>
        /// True if PrintCommand is enabled.
        /// </summary>
        public bool CanPrint
        {
            // Printing is always enabled here; PrintRecords itself skips an empty calendar.
            get { return true; }
        }

        /// <summary>
        /// True if SelectionComboChangedCommand is enabled.
        /// </summary>
        public bool CanSelectionComboChange
        {
            // Same condition as CanDateChange.
            get { return !IsBusy && this.RisorseList != null && this.RisorseList.Count > 0; }
        }
        #endregion
    }

}
