// Stand-in for DataGridFilterLibrary's FilterData: the filter of one column (property path and typed text).
using System;

namespace DataGridFilterLibrary.Support
{
    public class FilterData
    {
        private string queryString;

        public event EventHandler<EventArgs> FilterChangedEvent;

        public string ValuePropertyBindingPath { get; set; }

        public string QueryString
        {
            get { return queryString; }
            set
            {
                queryString = value;
                if (FilterChangedEvent != null)
                    FilterChangedEvent(this, EventArgs.Empty);
            }
        }
    }
}
