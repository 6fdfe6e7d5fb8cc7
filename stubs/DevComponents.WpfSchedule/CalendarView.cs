// Stand-in for the DevComponents DotNetBar WPF scheduler (DevComponents.WpfSchedule): a calendar that gives the
// day, week and month around its selected date, the model of its appointments and the selected appointments.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Markup;

namespace DevComponents.WpfSchedule
{
    public enum eCalendarView
    {
        Day,
        Week,
        Month
    }

    public static class ScheduleSettings
    {
        public static CultureInfo CurrentCulture { get; set; }
    }

    public class CalendarView : System.Windows.Controls.Calendar
    {
        private readonly List<AppointmentView> selectedAppointments = new List<AppointmentView>();

        public CalendarView()
        {
            SelectedView = eCalendarView.Week;
        }

        public eCalendarView SelectedView { get; set; }

        public static readonly System.Windows.DependencyProperty CalendarModelProperty =
            System.Windows.DependencyProperty.Register("CalendarModel", typeof(Model.CalendarModel), typeof(CalendarView));

        /// <summary>The appointments and work days shown</summary>
        public Model.CalendarModel CalendarModel
        {
            get { return (Model.CalendarModel)GetValue(CalendarModelProperty); }
            set { SetValue(CalendarModelProperty, value); }
        }

        public List<AppointmentView> SelectedAppointments
        {
            get { return selectedAppointments; }
        }

        public DateTime? DateSelectionStart
        {
            get { return SelectedDate; }
        }

        public DateTime DayViewDate
        {
            get { return (SelectedDate ?? DisplayDate).Date; }
        }

        public DateTime WeekViewStartDate
        {
            get
            {
                CultureInfo ci = ScheduleSettings.CurrentCulture ?? CultureInfo.CurrentCulture;
                int diff = (7 + (DayViewDate.DayOfWeek - ci.DateTimeFormat.FirstDayOfWeek)) % 7;
                return DayViewDate.AddDays(-diff);
            }
        }

        public DateTime WeekViewEndDate
        {
            get { return WeekViewStartDate.AddDays(6); }
        }

        public DateTime MonthViewStartDate
        {
            get { return new DateTime(DayViewDate.Year, DayViewDate.Month, 1); }
        }

        public DateTime MonthViewEndDate
        {
            get { return MonthViewStartDate.AddMonths(1).AddDays(-1); }
        }

        /// <summary>Brings the shown day into view (the calendar has no hour rows).</summary>
        public void ScrollToTime(int hour, int minute)
        {
            DisplayDate = DayViewDate;
        }

        public void UpdateCultureText()
        {
            if (ScheduleSettings.CurrentCulture != null)
                Language = XmlLanguage.GetLanguage(ScheduleSettings.CurrentCulture.IetfLanguageTag);
        }
    }

    /// <summary>An appointment as shown (or a free slot) in the calendar.</summary>
    public class AppointmentView
    {
        public Model.Appointment Appointment { get; set; }
        public DateTime? StartTime { get; set; }
        public object Tag { get; set; }
    }
}
