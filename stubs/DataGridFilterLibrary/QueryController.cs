// Stand-in for DataGridFilterLibrary's QueryController: keeps the items it is given and a filter text per column
// (property path); FilteredCollection holds the items whose every filtered property contains its text (null when
// no filter is set).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DataGridFilterLibrary.Support;

namespace DataGridFilterLibrary.Querying
{
    public class QueryController : IDisposable
    {
        private IEnumerable itemsSource;
        private Dictionary<string, string> filtersForColumns = new Dictionary<string, string>();
        private FilterData columnFilterData;

        public event EventHandler<EventArgs> FilteringStarted;
        public event EventHandler<EventArgs> FilteringFinished;

        /// <summary>The items to filter.</summary>
        public IEnumerable ItemsSource
        {
            get { return itemsSource; }
            set
            {
                itemsSource = value;
                DoQuery();
            }
        }

        /// <summary>Filter text for each column, by property path.</summary>
        public Dictionary<string, string> FiltersForColumns
        {
            get { return filtersForColumns; }
            set
            {
                filtersForColumns = value ?? new Dictionary<string, string>();
                DoQuery();
            }
        }

        /// <summary>The column filter last changed: a change of its QueryString filters again.</summary>
        public FilterData ColumnFilterData
        {
            get { return columnFilterData; }
            set
            {
                if (columnFilterData != null)
                    columnFilterData.FilterChangedEvent -= ColumnFilterData_FilterChanged;
                columnFilterData = value;
                if (columnFilterData != null)
                    columnFilterData.FilterChangedEvent += ColumnFilterData_FilterChanged;
            }
        }

        public IEnumerable FilteredCollection { get; private set; }

        private void ColumnFilterData_FilterChanged(object sender, EventArgs e)
        {
            FilterData fd = (FilterData)sender;
            if (string.IsNullOrEmpty(fd.QueryString))
                filtersForColumns.Remove(fd.ValuePropertyBindingPath);
            else
                filtersForColumns[fd.ValuePropertyBindingPath] = fd.QueryString;
            DoQuery();
        }

        public void ClearFilter()
        {
            filtersForColumns.Clear();
            DoQuery();
        }

        private void DoQuery()
        {
            if (FilteringStarted != null)
                FilteringStarted(this, EventArgs.Empty);

            List<KeyValuePair<string, string>> filtri = filtersForColumns.Where(f => !string.IsNullOrEmpty(f.Value)).ToList();
            FilteredCollection = itemsSource == null || filtri.Count == 0
                ? null
                : itemsSource.Cast<object>().Where(item => filtri.All(f => Contiene(ValueOf(item, f.Key), f.Value))).ToList();

            if (FilteringFinished != null)
                FilteringFinished(this, EventArgs.Empty);
        }

        private static bool Contiene(object value, string testo)
        {
            return value != null && Convert.ToString(value, CultureInfo.CurrentCulture).IndexOf(testo, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }

        /// <summary>Value of a (dotted) property path on an item.</summary>
        private static object ValueOf(object item, string path)
        {
            foreach (string name in path.Split('.'))
            {
                if (item == null)
                    return null;
                System.Reflection.PropertyInfo pi = item.GetType().GetProperty(name);
                item = pi == null ? null : pi.GetValue(item, null);
            }
            return item;
        }

        public void Dispose()
        {
            ColumnFilterData = null;
            itemsSource = null;
            FilteredCollection = null;
        }
    }
}
