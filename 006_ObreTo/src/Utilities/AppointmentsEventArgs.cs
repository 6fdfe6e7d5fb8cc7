using System.Collections.Generic;
using DevComponents.WpfSchedule.Model;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco degli Appointment del calendario
    /// </summary>
    public class AppointmentsEventArgs
    {
        private List<Appointment> list;

        public AppointmentsEventArgs(List<Appointment> list)
        {
            List = list;
        }

        public List<Appointment> List
        {
            get { return list; }
            private set { list = value; }
        }
    }
}
