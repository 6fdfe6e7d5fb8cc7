/*
 * Base view model for screens that show an RDLC report. It fetches the main report definition and
 * up to two subreport definitions asynchronously from PrinterModel, and counts the pending
 * downloads in semaforo. Once all have arrived, it posts OnShowResult to the Dispatcher, which
 * sets up the ReportViewer and raises OnReportRendered. Filters such as date range, document type
 * and ordering arrive through InputArguments in LoadDataFromInput. Derived classes fill the
 * report, for documents through CompilaDocumento, whose RdlcUtils call stores VAT rows, totals and
 * subreport parameters in fields that LocalReport_SubreportProcessing later gives to the
 * subreports.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Threading;
using Microsoft.Reporting.WinForms;
using ObreTo.Model;
using ObreTo.Model.ReportWrapper;
using ObreTo.Service;
using ObreTo.Utilities;
using Mivora.Common.CommonObject;

namespace ObreTo.ViewModel
{
    public abstract class UCPrintReportAbstractViewModel : UserControlAbstractViewModel
    {
        /// <summary>
        /// Keys looked up in InputArguments; LoadDataFromInput reads the data, document type, date
        /// range, one-customer-per-page and ordering entries.
        /// </summary>
        public const string REF_DATA_REPORT = "reportIenumerable";
        public const string REF_TIPO_DOC = "tipoDoc";
        public const string REF_REPORT_DATA_DA = "Rpt_DataDa";
        public const string REF_REPORT_DATA_AL = "Rpt_DataAL";
        public const string REF_REPORT_ONE_CUSTOMER_PER_PAGE = "Rpt_OneCustPerPage";
        public const string REF_REPORT_ORDER_BY = "REF_REPORT_ORDER_BY";
        public const string REF_REPORT_ORDER_BY_DESCRIZIONE="DescrizioneArticolo";
        public const string REF_REPORT_ORDER_BY_CODICE_ARTICOLO="CodiceArticolo";

        public const string REF_REPORT_TITLE = "Rpt_Title";
        public const string REF_REPORT_PARAM = "Rpt_PARAM";
        public const string REF_REPORT_PARAM2 = "Rpt_PARAM2";

        public const string ColumnCodProdDescr = "ColumnCodProdDescr";
        public const string ColumnOnlyDescr = "ColumnOnlyDescr";

        public const string MENU_REPORT_PREV_PER_CLI = UCRicercaPreventiviViewModel.MODULE_CODE;

        protected List<Object> SorgenteDati { get; set; }
        //Static Variables
        readonly public static decimal SbrTot_dWidthCol1 = 4.30M;
        readonly public static decimal SbrTot_dWidthCol3 = 2.00M;

        readonly public static decimal SbrTot_dWidthCol1_dp = 3.74M;
        readonly public static decimal SbrTot_dWidthCol3_dp = 1.55M;

        readonly public static decimal SbrIva_dWidthCol1 = 2.25M;
        readonly public static decimal SbrIva_dWidthCol2 = 9.77M;    

        readonly public static decimal SbrIva_dWidthCol1_dp = 1.75M;
        readonly public static decimal SbrIva_dWidthCol2_dp = 6.45M;    

        readonly public static decimal intervallo = 0.50M;

        public delegate void ReportEventHandler(object sender, ReportViewerEventArgs report);

        /// <summary>
        /// Raised on the dispatcher thread once every requested definition stream has arrived,
        /// carrying the configured viewer.
        /// </summary>
        public event ReportEventHandler OnReportRendered;

        #region Private fields containing values to be used to filter data
        protected PrinterModel _printerModel;
        protected ReportViewer _rv;

        /// <summary>
        /// DateTime.MinValue means the bound was not supplied; ComponiFiltroDalAl skips it then.
        /// </summary>
        protected DateTime _DataDal;
        protected DateTime _DataAl;
        protected bool _OneCustPerPage;
        protected String _tipoDoc;

        protected Stream report;
        protected Stream subreport;
       
        protected Stream subreportTotal;

        protected String _reportOrderBy;
        #endregion
        #region FILTRI
        /// <summary>
        /// Builds the date filter caption from the localized "DataFrom" and "DataTo" labels. The
        /// space separator is only added when a start date is present, so with only an end date the
        /// text starts directly with the "DataTo" label, and with neither it is empty.
        /// </summary>
        protected String ComponiFiltroDalAl()
        {
            string strOut = string.Empty;

            string separator = string.Empty;

            if (_DataDal != DateTime.MinValue)
            {
                strOut += LocRM.GetString("DataFrom") + " " + _DataDal.ToShortDateString();
                separator = " ";
            }

            if (_DataAl != DateTime.MinValue)
                strOut += separator + LocRM.GetString("DataTo") + " " + _DataAl.ToShortDateString();

            return strOut;
        }
        #endregion

        private ReportEnum _tipoReport;
        protected ReportEnum TipoReport
        {
            get { return _tipoReport; }
            set { _tipoReport = value; }
        }

        /// <summary>
        /// Subscribes the three completion handlers before any constructor issues a request, so no
        /// completed download is missed.
        /// </summary>
        public override void InitModels()
        {
            _printerModel = new PrinterModel();
            _printerModel.OnGetReportCompleted += _OnGetReportStreamCompleted;
            _printerModel.OnGetSubReportTotalCompleted += _OnGetSubReportTotalStreamCompleted;
            _printerModel.OnGetSubReportCompleted += _OnGetSubReportStreamCompleted;
            AddBaseModel(_printerModel);
            base.InitModels();
        }

        protected RdlcUtils ivaUtils = new RdlcUtils();

        /// <summary>
        /// Sets the pending-download count before any request starts, because the public
        /// constructors only issue their async requests after this body returns. qtAsync must equal
        /// the number of requests they make.
        /// </summary>
        private UCPrintReportAbstractViewModel(int qtAsync, ReportEnum r)
            : base()
        {
            InitModels();
            _rv = new ReportViewer();
            SorgenteDati = new List<object>();
            semaforo = qtAsync;
            TipoReport = r;
        }

        //Load une report
        protected UCPrintReportAbstractViewModel(ReportEnum r)
            : this(1, r)
        {
            // One request, so the count starts at 1 and subreport and subreportTotal stay null.
            _printerModel.GetReportStreamAsync(_tipoReport);
        }

        //Load deux reports
        protected UCPrintReportAbstractViewModel(ReportEnum r, ReportEnum subt)
            : this(2, r)
        {
            _printerModel.GetReportStreamAsync(_tipoReport);
            // Two requests; subreport stays null, so CompilaDocumento skips the IVA subreport.
            _printerModel.GetSubReportTotalStreamAsync(subt);
        }

        //Load trois reports
        protected UCPrintReportAbstractViewModel(ReportEnum r, ReportEnum subr, ReportEnum subt)
            : this(3, r)
        {
            _printerModel.GetReportStreamAsync(_tipoReport);
            _printerModel.GetSubReportTotalStreamAsync(subt);
            // Three requests; they may complete in any order, since each handler only stores its
            // own stream and decrements the count.
            _printerModel.GetSubReportStreamAsync(subr);
        }

        protected override void RefreshViewModelCommandsConditioned()
        {
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
        }

        /// <summary>
        /// Detaches the subreport handler, closes each loaded stream, then disposes the RdlcUtils
        /// helper, LocalReport and viewer before the base cleanup.
        /// </summary>
        public override void Close()
        {
            if (_rv != null && _rv.LocalReport != null)
                _rv.LocalReport.SubreportProcessing -= LocalReport_SubreportProcessing;

            if (report != null)
            {
                report.Close();
                report.Dispose();
            }
            if (subreport != null)
            {
                subreport.Close();
                subreport.Dispose();
            }
            if (subreportTotal != null)
            {
                subreportTotal.Close();
                subreportTotal.Dispose();
            }

            ivaUtils.Dispose();

            if (_rv.LocalReport != null)
                _rv.LocalReport.Dispose();

            if (_rv != null)
                _rv.Dispose();

            base.Close();
        }
        /// <summary>
        /// Unsubscribes the completion handlers added in InitModels.
        /// </summary>
        public override void DestroyModels()
        {
            _printerModel.OnGetReportCompleted -= _OnGetReportStreamCompleted;
            _printerModel.OnGetSubReportCompleted -= _OnGetSubReportStreamCompleted;
            _printerModel.OnGetSubReportTotalCompleted -= _OnGetSubReportTotalStreamCompleted;

            base.DestroyModels();
        }

        protected String GetLabel(String plabel)
        {
            return LocRM.GetString(plabel);
        }

        protected String GetLabelNavBar(String plabel)
        {
            return LocRM.GetString(plabel);
        }
        #region PRINTER STUFF
        
        /// <summary>
        /// Each completion handler stores its stream and then counts down; the stream must be
        /// assigned first so it is set when the count reaches zero.
        /// </summary>
        protected virtual void _OnGetReportStreamCompleted(object sender, StreamEventArgs s)
        {
            report = s.Data;
            CheckInitCompleted();
        }

        protected virtual void _OnGetSubReportStreamCompleted(object sender, StreamEventArgs s)
        {
            subreport = s.Data;
            CheckInitCompleted();
        }

        protected virtual void _OnGetSubReportTotalStreamCompleted(object sender, StreamEventArgs s)
        {
            subreportTotal = s.Data;
            CheckInitCompleted();
        }

        /// <summary>
        /// Interlocked.Decrement keeps the count correct if completions arrive on different
        /// threads, and exactly one caller sees zero. For example, with three requests the third
        /// completion to arrive triggers the display.
        /// </summary>
        protected override void CheckInitCompleted()
        {
            if (System.Threading.Interlocked.Decrement(ref semaforo) == 0)
            {
                _printerModel_OnGetReportCompleted(this, null);
            }
        }

        /// <summary>
        /// Called directly with a null argument once all streams are in. It moves to the UI thread
        /// with Send priority because the viewer must be touched there. Failures while posting are
        /// logged.
        /// </summary>
        protected virtual void _printerModel_OnGetReportCompleted(object sender, StreamEventArgs s)
        {
            try
            {
                if (Dispatcher != null)
                    Dispatcher.BeginInvoke(new ReportEventHandler(OnShowResult), DispatcherPriority.Send, new Object[] { this, new ReportViewerEventArgs(_rv) });
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }
        #endregion

        /// <summary>
        /// Sets IsBusy, which OnShowResult clears. The date and flag entries are cast directly, so
        /// they must hold DateTime, Boolean and string values. The document type also becomes the
        /// navigation bar label.
        /// </summary>
        protected override void LoadDataFromInput()
        {
            IsBusy = true;
            if (InputArguments.ContainsKey(REF_DATA_REPORT))
            {
                SorgenteDati.Add(InputArguments[REF_DATA_REPORT]);
            }

            if (InputArguments.ContainsKey(REF_TIPO_DOC))
            {
                _tipoDoc = InputArguments[REF_TIPO_DOC].ToString();
                LabelNavBar = _tipoDoc;
            }
            if (InputArguments.ContainsKey(REF_REPORT_DATA_DA))
            {
                _DataDal = (DateTime)InputArguments[REF_REPORT_DATA_DA];
            }
            if (InputArguments.ContainsKey(REF_REPORT_DATA_AL))
            {
                _DataAl = (DateTime)InputArguments[REF_REPORT_DATA_AL];
            }
            if (InputArguments.ContainsKey(REF_REPORT_ONE_CUSTOMER_PER_PAGE))
            {
                _OneCustPerPage = (Boolean)InputArguments[REF_REPORT_ONE_CUSTOMER_PER_PAGE];
            }
            if (InputArguments.ContainsKey(REF_REPORT_ORDER_BY))
            {
                _reportOrderBy = (string)InputArguments[REF_REPORT_ORDER_BY];
            }
        }

        /// <summary>
        /// The viewer is only configured when a listener is attached, but IsBusy is cleared either
        /// way.
        /// </summary>
        protected void OnShowResult(Object sender, ReportViewerEventArgs rvea)
        {
            if (OnReportRendered != null)
            {
                InitViewer(rvea.Data);
                rvea.Data.ProcessingMode = ProcessingMode.Local;
                OnReportRendered(this, rvea);
            }
            IsBusy = false;
        }
        /// <summary>
        /// Print layout is only applied when the viewer's printer settings are valid; zoom, export
        /// button and the hidden parameter prompts are always applied.
        /// </summary>
        protected virtual void InitViewer(ReportViewer rv)
        {
            rv.ShowParameterPrompts = false;
            if (rv.PrinterSettings.IsValid)
                rv.SetDisplayMode(DisplayMode.PrintLayout);

            rv.ZoomMode = ZoomMode.PageWidth;
            rv.ShowExportButton = true;
        }


        #region DOCUMENTI
        /// <summary>
        /// Carica il report con i sottoreport iva e totali (split payment per i documenti elettronici e split payment)
        /// e lo compila con il documento tramite RdlcUtils
        /// </summary>
        protected void CompilaDocumento(object documento, bool showHeaderGarage)
        {
            // Six report types use the split-payment subreport names; the names chosen here must
            // match those tested in LocalReport_SubreportProcessing.
            bool splitPayment = TipoReport == ReportEnum.DocumentoElettronico || TipoReport == ReportEnum.NotaCreditoElettronica || TipoReport == ReportEnum.FattRiepElettronica
                                || TipoReport == ReportEnum.DocumentoSplitPayment || TipoReport == ReportEnum.NotaCreditoSplitPayment || TipoReport == ReportEnum.FattRiepSplitPayment;

            // report and subreportTotal must already hold their streams, which happens only after
            // the completion handlers have run.
            _rv.LocalReport.SubreportProcessing += LocalReport_SubreportProcessing;
            _rv.LocalReport.LoadReportDefinition(report);
            if (subreport != null)
                _rv.LocalReport.LoadSubreportDefinition(splitPayment ? "SubIvaGroupSplitPayment" : "SubIvaGroup", subreport);
            _rv.LocalReport.LoadSubreportDefinition(splitPayment ? "SubTotalGroupSplitPayment" : "SubTotalGroup", subreportTotal);

            // RdlcUtils fills the viewer and writes ive, totals and paramSubRep through ref, for
            // the subreport handler to read during rendering.
            ivaUtils.CompilaReport(ref _rv, ref ive, ref totals, documento, TipoReport, showHeaderGarage, ref paramSubRep, _tipoDoc);
        }
        #endregion

        /// <summary>
        /// Serves ive and totals by subreport name; only the plain variants also receive a
        /// one-element parameter list. Derived classes may override this to add data sources.
        /// </summary>
        protected virtual void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            if ("SubIvaGroup".Equals(e.ReportPath) || "SubIvaGroupSplitPayment".Equals(e.ReportPath))
            {
                e.DataSources.Add(new ReportDataSource("Ive", ive));
                if ("SubIvaGroup".Equals(e.ReportPath)) e.DataSources.Add(new ReportDataSource("ParamSubRepIva", new List<ParamForSubReportIva>() { paramSubRep.ParamSubRepIva }));
            }

            if ("SubTotalGroup".Equals(e.ReportPath) || "SubTotalGroupSplitPayment".Equals(e.ReportPath))
            {
                e.DataSources.Add(new ReportDataSource("items", totals));
                if ("SubTotalGroup".Equals(e.ReportPath)) e.DataSources.Add(new ReportDataSource("ParamSubRepTot", new List<ParamForSubReportTot>() { paramSubRep.ParamSubRepTot }));
            }

        }
      

        /// <summary>
        /// Set by CompilaDocumento through RdlcUtils and read only while subreports are processed,
        /// so they stay null until a document has been compiled.
        /// </summary>
        protected List<SubIva> ive;
        protected List<Pair> totals;
        protected ParametersForSubReport paramSubRep;
    }
}
