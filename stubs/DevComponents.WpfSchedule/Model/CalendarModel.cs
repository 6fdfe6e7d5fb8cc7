// Stand-in for the DevComponents DotNetBar WPF scheduler model (DevComponents.WpfSchedule.Model): the appointments.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DevComponents.WpfSchedule.Model
{
    public class CalendarModel
    {
        private readonly AppointmentCollection appointments = new AppointmentCollection();
        private readonly List<WorkDay> workDays = new List<WorkDay>();

        public CalendarModel()
        {
            for (DayOfWeek d = DayOfWeek.Monday; d <= DayOfWeek.Friday; d++)
                workDays.Add(new WorkDay(d));
        }

        public AppointmentCollection Appointments
        {
            get { return appointments; }
        }

        /// <summary>The working days, Monday to Friday.</summary>
        public List<WorkDay> WorkDays
        {
            get { return workDays; }
        }
    }

    public struct WorkTime
    {
        public int Hour { get; set; }
        public int Minute { get; set; }
    }

    public class WorkDay
    {
        public WorkDay(DayOfWeek dayOfWeek)
        {
            DayOfWeek = dayOfWeek;
        }

        public DayOfWeek DayOfWeek { get; private set; }
        public WorkTime WorkStartTime { get; set; }
        public WorkTime WorkEndTime { get; set; }
    }

    public class AppointmentCollection : ObservableCollection<Appointment>
    {
    }

    public class Appointment
    {
        public const string CategoryYellow = "Yellow";
        public const string CategoryRed = "Red";
        public const string CategoryPurple = "Purple";
        public const string CategoryOrange = "Orange";
        public const string CategoryGreen = "Green";
        public const string CategoryBlue = "Blue";

        public int Id { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        /// <summary>The text shown in the calendar</summary>
        public string Subject { get; set; }
    }
}
