/*
 * Hosts a schedule calendar and forwards each of its events to a command on a view model that the
 * control creates and uses as its data context. The calendar itself is passed as the command
 * parameter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCAgenda.xaml
    /// </summary>
    public partial class UCAgenda : UCBase
    {
        private readonly ViewModel.UCAgendaViewModel ucvm;

        public UCAgenda()
        {
            InitializeComponent();

            ucvm = new ViewModel.UCAgendaViewModel();

            DataContext = ucvm;

            // This is a static setting shared by all schedule controls. It must be set before the
            // culture text is refreshed below.
            DevComponents.WpfSchedule.ScheduleSettings.CurrentCulture = Service.Session.Instance.CurrentCulture;
            // Redraws the calendar's culture-dependent labels now that the culture has changed.
            calendarView.UpdateCultureText();
        }

        /// <summary>
        /// Esegue il comando del ViewModel sul calendario, se è abilitato
        /// </summary>
        private void EseguiSulCalendario(ICommand comando)
        {
            // A command whose CanExecute returns false is skipped silently, so the event has no
            // effect.
            if (comando.CanExecute(calendarView))
                comando.Execute(calendarView);
        }

        private void Combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The combo is not passed on, only the calendar, so the view model must read its
            // selection through bindings.
            EseguiSulCalendario(ucvm.SelectionComboChangedCommand);
        }

        private void calendarView_Loaded(object sender, RoutedEventArgs e)
        {
            EseguiSulCalendario(ucvm.CalendarLoadedCommand);
        }

        private void calendarView_DateChanged(object sender, EventArgs e)
        {
            EseguiSulCalendario(ucvm.DateChangedCommand);
        }

        private void calendarView_SelectedViewChanged(object sender, EventArgs e)
        {
            EseguiSulCalendario(ucvm.CalendarChangeViewCommand);
        }

        private void calendarView_AppointmentChanged(object sender, EventArgs e)
        {
            EseguiSulCalendario(ucvm.CalendarAppointmentChangedCommand);
        }
    }
}
