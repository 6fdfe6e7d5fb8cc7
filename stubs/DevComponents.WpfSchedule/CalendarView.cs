// Stand-in for the DevComponents DotNetBar WPF scheduler (DevComponents.WpfSchedule): a tab strip of the day, week and
// month views around its date, each showing the appointments of its CalendarModel (day and week: a row a time slot of
// the whole day, the work hours of the model's WorkDays in white; month: a cell a day). A click selects the slot
// (DateSelectionStart) or the appointment (SelectedAppointments); an appointment dragged onto another slot or day is
// moved there (AppointmentChanged); the arrows change the date (DateChanged), the tabs the view (SelectedViewChanged).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using DevComponents.WpfSchedule.Model;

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

    public class CalendarView : TabControl
    {
        private const double SlotHeight = 22;
        private static readonly Brush SelectedBrush = Brushes.LightSkyBlue;

        private readonly List<AppointmentView> selectedAppointments = new List<AppointmentView>();
        private readonly DockPanel body = new DockPanel();
        private readonly TextBlock period = new TextBlock { Margin = new Thickness(8, 0, 8, 0), VerticalAlignment = VerticalAlignment.Center };
        private readonly ScrollViewer scroller = new ScrollViewer { Focusable = false, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        private DateTime date = DateTime.Today;
        private Appointment dragged;
        private Border highlighted;
        private Brush highlightedBackground;
        private bool renderPending;

        public CalendarView()
        {
            foreach (eCalendarView v in Enum.GetValues(typeof(eCalendarView)))
                Items.Add(new TabItem { Header = v.ToString() });
            var bar = new StackPanel { Orientation = Orientation.Horizontal };
            bar.Children.Add(NavigationButton("<", -1));
            bar.Children.Add(NavigationButton("Today", 0));
            bar.Children.Add(NavigationButton(">", 1));
            bar.Children.Add(period);
            DockPanel.SetDock(bar, Dock.Top);
            body.Children.Add(bar);
            body.Children.Add(scroller);
            SelectedIndex = (int)eCalendarView.Week;
        }

        public event EventHandler SelectedViewChanged;
        public event EventHandler DateChanged;
        public event EventHandler AppointmentChanged;

        public eCalendarView SelectedView
        {
            get { return (eCalendarView)Math.Max(0, SelectedIndex); }
            set { SelectedIndex = (int)value; }
        }

        public static readonly DependencyProperty CalendarModelProperty =
            DependencyProperty.Register("CalendarModel", typeof(CalendarModel), typeof(CalendarView), new PropertyMetadata(null, OnCalendarModelChanged));

        /// <summary>The appointments and work days shown</summary>
        public CalendarModel CalendarModel
        {
            get { return (CalendarModel)GetValue(CalendarModelProperty); }
            set { SetValue(CalendarModelProperty, value); }
        }

        public static readonly DependencyProperty TimeSlotDurationProperty =
            DependencyProperty.Register("TimeSlotDuration", typeof(int), typeof(CalendarView), new PropertyMetadata(30, (d, e) => ((CalendarView)d).Render()));

        /// <summary>Minutes of a row of the day and week views</summary>
        public int TimeSlotDuration
        {
            get { return (int)GetValue(TimeSlotDurationProperty); }
            set { SetValue(TimeSlotDurationProperty, value); }
        }

        public List<AppointmentView> SelectedAppointments
        {
            get { return selectedAppointments; }
        }

        /// <summary>Start of the clicked slot (day and week) or day (month); null before a click</summary>
        public DateTime? DateSelectionStart { get; private set; }

        public DateTime DayViewDate
        {
            get { return date.Date; }
        }

        public DateTime WeekViewStartDate
        {
            get { return WeekStart(DayViewDate); }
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

        /// <summary>Scrolls the day and week views to the row of that time.</summary>
        public void ScrollToTime(int hour, int minute)
        {
            scroller.ScrollToVerticalOffset((hour * 60 + minute) / SlotMinutes * SlotHeight);
        }

        public void UpdateCultureText()
        {
            if (ScheduleSettings.CurrentCulture != null)
                Language = XmlLanguage.GetLanguage(ScheduleSettings.CurrentCulture.IetfLanguageTag);
            Render();
        }

        #region Views
        private static CultureInfo Culture
        {
            get { return ScheduleSettings.CurrentCulture ?? CultureInfo.CurrentCulture; }
        }

        private int SlotMinutes
        {
            get { return TimeSlotDuration > 0 ? TimeSlotDuration : 30; }
        }

        private IEnumerable<Appointment> Appointments
        {
            get { return CalendarModel != null ? CalendarModel.Appointments : Enumerable.Empty<Appointment>(); }
        }

        private static DateTime WeekStart(DateTime day)
        {
            return day.AddDays(-((7 + (day.DayOfWeek - Culture.DateTimeFormat.FirstDayOfWeek)) % 7));
        }

        /// <summary>Work start and end of the day (equal: not a work day)</summary>
        private TimeSpan[] WorkHours(DateTime day)
        {
            WorkDay w = CalendarModel != null ? CalendarModel.WorkDays.FirstOrDefault(d => d.DayOfWeek == day.DayOfWeek) : null;
            return w == null ? new[] { TimeSpan.Zero, TimeSpan.Zero }
                : new[] { new TimeSpan(w.WorkStartTime.Hour, w.WorkStartTime.Minute, 0), new TimeSpan(w.WorkEndTime.Hour, w.WorkEndTime.Minute, 0) };
        }

        private IEnumerable<Appointment> AppointmentsOf(DateTime day)
        {
            return Appointments.Where(a => a.StartTime < day.AddDays(1) && (a.EndTime > day || a.StartTime >= day)).OrderBy(a => a.StartTime).ToList();
        }

        private static void Place(Grid grid, UIElement e, int row, int column, int rowSpan = 1, int columnSpan = 1)
        {
            Grid.SetRow(e, row);
            Grid.SetColumn(e, column);
            Grid.SetRowSpan(e, rowSpan);
            Grid.SetColumnSpan(e, columnSpan);
            grid.Children.Add(e);
        }

        private Border AppointmentBorder(Appointment a, string text)
        {
            return Mark(new Border
            {
                Tag = a, Margin = new Thickness(1), BorderBrush = Brushes.SteelBlue, BorderThickness = new Thickness(1),
                Background = Brushes.LightYellow, Cursor = Cursors.Hand,
                Child = new TextBlock { Text = text + " " + a.Subject, TextWrapping = TextWrapping.Wrap }
            });
        }

        /// <summary>Shows the border as selected when it holds the selected appointment or slot</summary>
        private Border Mark(Border border)
        {
            if (selectedAppointments.Count > 0 ? selectedAppointments.Any(v => v.Appointment == border.Tag) : Equals(border.Tag, DateSelectionStart))
                Highlight(border);
            return border;
        }

        private void Highlight(Border border)
        {
            if (highlighted != null) highlighted.Background = highlightedBackground;
            highlighted = border;
            highlightedBackground = border.Background;
            border.Background = SelectedBrush;
        }

        /// <summary>Day and week: a column a day, a row a slot of the whole day, the appointments over their slots</summary>
        private Grid DaysGrid(IList<DateTime> days)
        {
            int slots = (int)Math.Ceiling(24 * 60.0 / SlotMinutes);
            var grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            for (int i = 0; i < slots; i++)
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(SlotHeight) });
                Place(grid, new TextBlock { Text = DateTime.Today.AddMinutes(i * SlotMinutes).ToString("t", Culture), Margin = new Thickness(2, 0, 4, 0) }, i + 1, 0);
            }
            for (int d = 0; d < days.Count; d++)
            {
                DateTime day = days[d];
                TimeSpan[] work = WorkHours(day);
                grid.ColumnDefinitions.Add(new ColumnDefinition());
                Place(grid, new TextBlock { Text = day.ToString("ddd d", Culture), HorizontalAlignment = HorizontalAlignment.Center }, 0, d + 1);

                // overlapping appointments side by side: each in the first lane free at its start
                List<Appointment> appointments = AppointmentsOf(day).ToList();
                var lanes = new List<DateTime>();
                var laneOf = new Dictionary<Appointment, int>();
                foreach (Appointment a in appointments)
                {
                    int lane = lanes.FindIndex(end => end <= a.StartTime);
                    if (lane < 0) { lanes.Add(a.EndTime); lane = lanes.Count - 1; } else lanes[lane] = a.EndTime;
                    laneOf[a] = lane;
                }

                var column = new Grid();
                for (int l = 0; l < Math.Max(1, lanes.Count); l++)
                    column.ColumnDefinitions.Add(new ColumnDefinition());
                for (int i = 0; i < slots; i++)
                {
                    column.RowDefinitions.Add(new RowDefinition { Height = new GridLength(SlotHeight) });
                    DateTime slot = day.AddMinutes(i * SlotMinutes);
                    bool workTime = slot.TimeOfDay >= work[0] && slot.TimeOfDay < work[1];
                    Place(column, Mark(new Border { Tag = slot, Background = workTime ? Brushes.White : Brushes.WhiteSmoke,
                        BorderBrush = Brushes.LightGray, BorderThickness = new Thickness(1, 0, 0, 1) }), i, 0, 1, column.ColumnDefinitions.Count);
                }
                foreach (Appointment a in appointments)
                {
                    int row = (int)(Math.Max(0, (a.StartTime - day).TotalMinutes) / SlotMinutes);
                    int end = (int)Math.Ceiling(Math.Min(24 * 60, (a.EndTime - day).TotalMinutes) / SlotMinutes);
                    Place(column, AppointmentBorder(a, a.StartTime.ToString("t", Culture) + "-" + a.EndTime.ToString("t", Culture)),
                        Math.Min(row, slots - 1), laneOf[a], Math.Max(1, end - row));
                }
                Place(grid, column, 1, d + 1, slots);
            }
            return grid;
        }

        /// <summary>Month: six weeks from the one of the first of the month, a cell a day with its appointments</summary>
        private Grid MonthGrid()
        {
            var grid = new Grid();
            DateTime first = WeekStart(MonthViewStartDate);
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            for (int c = 0; c < 7; c++)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition());
                Place(grid, new TextBlock { Text = first.AddDays(c).ToString("ddd", Culture), HorizontalAlignment = HorizontalAlignment.Center }, 0, c);
            }
            for (int r = 0; r < 6; r++)
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto, MinHeight = 80 });
                for (int c = 0; c < 7; c++)
                {
                    DateTime day = first.AddDays(r * 7 + c);
                    var cell = new StackPanel();
                    cell.Children.Add(new TextBlock { Text = day.Day.ToString(Culture), Margin = new Thickness(2, 0, 0, 0) });
                    foreach (Appointment a in AppointmentsOf(day))
                        cell.Children.Add(AppointmentBorder(a, a.StartTime.ToString("t", Culture)));
                    Place(grid, Mark(new Border { Tag = day + WorkHours(day)[0], Child = cell, BorderBrush = Brushes.LightGray, BorderThickness = new Thickness(1, 0, 0, 1),
                        Background = day.Month == DayViewDate.Month ? Brushes.White : Brushes.WhiteSmoke }), r + 1, c);
                }
            }
            return grid;
        }

        private void Render()
        {
            selectedAppointments.RemoveAll(v => !Appointments.Contains(v.Appointment));
            highlighted = null;
            switch (SelectedView)
            {
                case eCalendarView.Day:
                    period.Text = DayViewDate.ToString("D", Culture);
                    scroller.Content = DaysGrid(new[] { DayViewDate });
                    break;
                case eCalendarView.Week:
                    period.Text = WeekViewStartDate.ToString("d", Culture) + " - " + WeekViewEndDate.ToString("d", Culture);
                    scroller.Content = DaysGrid(Enumerable.Range(0, 7).Select(i => WeekViewStartDate.AddDays(i)).ToList());
                    break;
                default:
                    period.Text = MonthViewStartDate.ToString("Y", Culture);
                    scroller.Content = MonthGrid();
                    break;
            }
        }

        private static void OnCalendarModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = (CalendarView)d;
            if (e.OldValue != null) ((CalendarModel)e.OldValue).Appointments.CollectionChanged -= view.Appointments_CollectionChanged;
            if (e.NewValue != null) ((CalendarModel)e.NewValue).Appointments.CollectionChanged += view.Appointments_CollectionChanged;
            view.Render();
        }

        /// <summary>The appointments are replaced one by one: one render once they are all there</summary>
        private void Appointments_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (renderPending) return;
            renderPending = true;
            Dispatcher.BeginInvoke(new Action(() => { renderPending = false; Render(); }));
        }
        #endregion

        #region User input
        private Button NavigationButton(string text, int step)
        {
            var button = new Button { Content = text, Margin = new Thickness(2), Padding = new Thickness(6, 0, 6, 0) };
            button.Click += (s, e) =>
            {
                date = step == 0 ? DateTime.Today
                    : SelectedView == eCalendarView.Month ? date.AddMonths(step) : date.AddDays(step * (SelectedView == eCalendarView.Week ? 7 : 1));
                DateSelectionStart = null;
                Select(null);
                Render();
                if (DateChanged != null) DateChanged(this, EventArgs.Empty);
            };
            return button;
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            foreach (TabItem tab in Items)
                tab.Content = null;
            var selected = SelectedItem as TabItem;
            if (selected != null) selected.Content = body;
            base.OnSelectionChanged(e);
            Render();
            if (SelectedViewChanged != null) SelectedViewChanged(this, EventArgs.Empty);
        }

        /// <summary>The slot, day or appointment under the mouse</summary>
        private Border Hit(object source)
        {
            var d = source as DependencyObject;
            while (d != null && d != this)
            {
                var border = d as Border;
                if (border != null && (border.Tag is DateTime || border.Tag is Appointment)) return border;
                d = d is Visual ? VisualTreeHelper.GetParent(d) : LogicalTreeHelper.GetParent(d);
            }
            return null;
        }

        /// <summary>Selects before the click reaches the mouse bindings of the calendar</summary>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            Border hit = Hit(e.OriginalSource);
            if (hit == null) return;
            dragged = hit.Tag as Appointment;
            Select(dragged);
            if (dragged == null) DateSelectionStart = (DateTime)hit.Tag;
            Highlight(hit);
        }

        private void Select(Appointment appointment)
        {
            selectedAppointments.Clear();
            if (appointment != null)
                selectedAppointments.Add(new AppointmentView { Appointment = appointment, StartTime = appointment.StartTime });
        }

        /// <summary>An appointment released on another slot (or day, keeping its time) is moved there</summary>
        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonUp(e);
            Appointment moved = dragged;
            dragged = null;
            Border hit = Hit(e.OriginalSource);
            if (moved == null || hit == null || !(hit.Tag is DateTime)) return;
            DateTime start = SelectedView == eCalendarView.Month ? ((DateTime)hit.Tag).Date + moved.StartTime.TimeOfDay : (DateTime)hit.Tag;
            if (start == moved.StartTime) return;
            moved.EndTime = start + (moved.EndTime - moved.StartTime);
            moved.StartTime = start;
            Select(moved);
            Render();
            if (AppointmentChanged != null) AppointmentChanged(this, EventArgs.Empty);
        }
        #endregion
    }

    /// <summary>An appointment as shown (or a free slot) in the calendar.</summary>
    public class AppointmentView
    {
        public Appointment Appointment { get; set; }
        public DateTime? StartTime { get; set; }
        public object Tag { get; set; }
    }
}
