/*
 * Carries a ReportViewer as an event payload; the same viewer instance passed in is returned by
 * Data, and it cannot be reassigned.
 */
using Microsoft.Reporting.WinForms;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene un ReportViewer
    /// </summary>
    public class ReportViewerEventArgs
    {
        private ReportViewer data;

        public ReportViewerEventArgs(ReportViewer rv)
        {
            Data = rv;
        }

        public ReportViewer Data
        {
            get { return data; }
            private set { data = value; }
        }
    }
}
