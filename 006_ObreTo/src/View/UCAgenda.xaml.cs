using System.Windows.Controls;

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

            DevComponents.WpfSchedule.ScheduleSettings.CurrentCulture = Service.Session.Instance.CurrentCulture;
            calendarView.UpdateCultureText();
        }
    }
}
