// Stand-in for Microsoft.Reporting.WinForms.ReportViewer: a WinForms control that shows its LocalReport as plain text.
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public enum ZoomMode { PageWidth }

    public enum DisplayMode { PrintLayout }

    public class ReportPrintEventArgs : CancelEventArgs
    {
        public ReportPrintEventArgs(PrinterSettings printerSettings)
        {
            PrinterSettings = printerSettings;
        }

        public PrinterSettings PrinterSettings { get; private set; }
    }

    public delegate void ReportPrintEventHandler(object sender, ReportPrintEventArgs e);

    public class ReportViewer : UserControl
    {
        private readonly LocalReport localReport = new LocalReport();
        private readonly PrinterSettings printerSettings = new PrinterSettings();
        private readonly TextBox testo = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, WordWrap = false };

        static ReportViewer()
        {
            // the control doesn't take over the caller's thread: no WinForms synchronization context there (under Mono the
            // caller's next WCF calls would wait for a message loop that nobody runs)
            WindowsFormsSynchronizationContext.AutoInstall = false;
        }

        public ReportViewer()
        {
            Controls.Add(testo);
        }

        /// <summary>
        /// This stub never raises this event. The real viewer raises it when printing begins.
        /// </summary>
        public event ReportPrintEventHandler PrintingBegin;

        public LocalReport LocalReport
        {
            get { return localReport; }
        }

        public ProcessingMode ProcessingMode { get; set; }

        public bool ShowParameterPrompts { get; set; }

        public bool ShowExportButton { get; set; }

        public ZoomMode ZoomMode { get; set; }

        private DisplayMode displayMode;

        public PrinterSettings PrinterSettings
        {
            get { return printerSettings; }
        }

        public void SetDisplayMode(DisplayMode mode)
        {
            displayMode = mode;
        }

        /// <summary>
        /// This renders at once into the text box. The real viewer processes the report in the
        /// background and shows it paginated.
        /// </summary>
        public void RefreshReport()
        {
            testo.Text = localReport.RenderText();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                localReport.Dispose();
            base.Dispose(disposing);
        }
    }
}
