/*
 * Builds an RDLC invoice or quote report for one document and exports it as a Base64 PDF. The
 * constructor picks the document or quote path from the source's runtime type. It loads the main
 * and subreport definitions from PrinterModel into a ReportViewer's LocalReport, then lets
 * RdlcUtils.CompilaReport fill the report and return the VAT rows, totals and subreport parameters
 * through ref arguments. LocalReport_SubreportProcessing serves those three fields to the
 * subreports while rendering. ExportReportToPDF is meant to be called after construction, and
 * Close releases the streams, viewer and helpers.
 */
using System;
using Microsoft.Reporting.WinForms;
using System.Collections.Generic;
using Mivora.Common.CommonObject;
using ObreTo.Model;
using ObreTo.Service;
using System.Linq;
using System.IO;
using System.Windows;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Windows.Documents;
using System.Drawing.Drawing2D;

namespace ObreTo.Utilities
{
    public class AbstractDocumentoRdlc2PdfRender
    {
        private const int CARATTERI_PER_DESCRIZIONE = 54;
        private const int CARATTERI_PER_CODICE = 14;
        private const int NUMERO_RIGHE_DETTAGLI_RICFIS = 27;
        private const int NUMERO_RIGHE_DETTAGLI_FATT = 28;
        private const int NUMERO_RIGHE_DETTAGLI_PREV = 29;

        #region Private fields containing values to be used to filter data
        protected PrinterModel _printerModel;

        public List<DettaglioDocumento> DettagliSupplementari { get; private set; }

        private readonly AbstractDocumento _sorgenteDati;
        private readonly ReportEnum _tipoReport;

        private ReportViewer _rv;

        public ReportViewer Rv
        {
            get { return _rv; }
            set { _rv = value; }
        }
        /// <summary>
        /// VAT rows written by CompilaReport through its ref argument and handed to the "Ive" data
        /// source of the IVA subreport.
        /// </summary>
        private List<SubIva> _ive;
        /// <summary>
        /// Total rows written by CompilaReport and served as the "items" data source of the totals
        /// subreport.
        /// </summary>
        protected List<Pair> totals;
        /// <summary>
        /// Subreport parameters written by CompilaReport; only the non-split-payment subreports
        /// receive them.
        /// </summary>
        protected ParametersForSubReport _paramSubRep;

        private readonly RdlcUtils ivaUtils = new RdlcUtils();

        #endregion

        /// <summary>
        /// Definition streams stay open while the viewer may still process the report, and are
        /// closed only in Close.
        /// </summary>
        private Stream report;
        private Stream subreport;
        protected Stream subreportTotal;

        public AbstractDocumentoRdlc2PdfRender(ReportEnum r, AbstractDocumento doc)
        {
            _printerModel = new PrinterModel();
            _rv = new ReportViewer();
            _tipoReport = r;
            _sorgenteDati = doc;
            

            // With IdTestata zero or negative nothing is subscribed or loaded, so the viewer is
            // left without a report definition.
            if (doc.IdTestata > 0)
            {
                // Any source that is not a DocumentoEmesso takes the quote path.
                if (doc is DocumentoEmesso)
                {
                    CompilaDocumentoReport();
                }
                else
                {
                    CompilaPreventivoReport();
                }
            }
        }

        public void Close()
        {

            if (ivaUtils != null)
                ivaUtils.Dispose();

            if (_printerModel != null)
                _printerModel.Dispose();

            // Each stream is checked for null because the quote path may never load the IVA
            // subreport.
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

            if (_rv != null)
            {
                if (_rv.LocalReport != null)
                {
                    // The handler is detached before LocalReport is disposed, so no subreport
                    // callback reaches this object afterwards.
                    _rv.LocalReport.SubreportProcessing -= LocalReport_SubreportProcessing;
                    _rv.LocalReport.Dispose();
                }
                _rv.Dispose();
            }
        }

        private bool IsRicevutaFiscaleSemplice
        {
            get
            {
                return _tipoReport == ReportEnum.RicevutaFisc && !Session.Instance.CurrentUser.IsRicFiscCmFatt;
            }
        }

        /// <summary>
        /// Subscribes the subreport handler, loads the subreports before the main definition, and
        /// compiles the data. The subreport names must match the names the handler tests.
        /// </summary>
        private void CompilaDocumentoReport()
        {
            _rv.LocalReport.SubreportProcessing += LocalReport_SubreportProcessing;
            // Because of operator precedence, split-payment subreports are chosen when the source
            // is non-null and either it is electronic and the report is DocumentoElettronico,
            // FattRiepElettronica or NotaCreditoElettronica, or the report is
            // DocumentoSplitPayment or FattRiepSplitPayment, whether or not the document is
            // electronic.
            if (_sorgenteDati != null
                && (((DocumentoEmesso)_sorgenteDati).IsDocElettronico
                && (ReportEnum.DocumentoElettronico.Equals(_tipoReport) || ReportEnum.FattRiepElettronica.Equals(_tipoReport) || ReportEnum.NotaCreditoElettronica.Equals(_tipoReport)) || ReportEnum.DocumentoSplitPayment.Equals(_tipoReport) || ReportEnum.FattRiepSplitPayment.Equals(_tipoReport)))
            {
                subreport = _printerModel.GetReportStream(ReportEnum.SubReportIvaSP);
                _rv.LocalReport.LoadSubreportDefinition("SubIvaGroupSplitPayment", subreport);
                subreportTotal = _printerModel.GetReportStream(ReportEnum.SubReportTotalSP);
                _rv.LocalReport.LoadSubreportDefinition("SubTotalGroupSplitPayment", subreportTotal);
            }
            else
            {
                subreport = _printerModel.GetReportStream(ReportEnum.SubReportIva);
                _rv.LocalReport.LoadSubreportDefinition("SubIvaGroup", subreport);
                subreportTotal = _printerModel.GetReportStream(ReportEnum.SubReportTotal);
                _rv.LocalReport.LoadSubreportDefinition("SubTotalGroup", subreportTotal);
            }

            report = _printerModel.GetReportStream(_tipoReport);
            _rv.LocalReport.LoadReportDefinition(report);
            // Summary invoices are compiled from the linked documents rather than from the source
            // itself.
            if (_tipoReport == ReportEnum.FattRiep || _tipoReport == ReportEnum.FattRiepElettronica)
            {
                DocumentoEmesso[] o = ((DocumentoEmesso) _sorgenteDati).LinkedDocs;
                // With no linked documents, a single empty DocumentoEmesso is passed so the report
                // still compiles with no detail rows.
                if (o == null || o.Length == 0)
                    o = new[] { new DocumentoEmesso { Dettagli = new List<DettaglioDocumento>() } };
                ivaUtils.CompilaReport(ref _rv, ref _ive, ref totals, o, _tipoReport, true, ref _paramSubRep, "Fattura");
            }
            else
            {
                DocumentoEmesso d = (DocumentoEmesso)_sorgenteDati;
                if (d == null)
                    d = new DocumentoEmesso { Dettagli = new List<DettaglioDocumento>() };
                // Report types not listed in the switch pass an empty document label.
                string tipoDoc = string.Empty;
                switch (_tipoReport)
                {
                    case ReportEnum.Documento:
                        tipoDoc = "Fattura";
                        break;
                    case ReportEnum.LavEseguita:
                        tipoDoc = "Lavorazione Eseguita";
                        break;
                    case ReportEnum.NotaCredito:
                        tipoDoc = "Nota di credito";
                        break;
                    case ReportEnum.RicevutaFisc:
                    case ReportEnum.RicevutaFiscCmFatt:
                        // San Marino users get the shorter receipt label.
                        tipoDoc = Session.Instance.CurrentUser.IsSanMarino ? "Ricevuta" : "Ricevuta Fiscale";
                        break;
                }
                ivaUtils.CompilaReport(ref _rv, ref _ive, ref totals, d, _tipoReport, true, ref _paramSubRep, tipoDoc);
            }

            // Local processing makes the viewer render from the loaded definitions and data
            // sources.
            Rv.ProcessingMode = ProcessingMode.Local;
            Rv.RefreshReport();
        }

        /// <summary>
        /// Drops null, empty and whitespace-only entries before joining; for example { "A", " ",
        /// null, "B" } with " - " gives "A - B", and an all-blank array gives an empty string.
        /// </summary>
        protected string StringArrayConcatenateWithSeparator(string[] list, string separator)
        {
            var a = list.Where(s => !string.IsNullOrWhiteSpace(s)).ToArray();
            if (a.Length > 0)
            {
                if (a.Length == 1)
                {
                    return a[0];
                }
                return string.Join(separator, a);
            }
            return string.Empty;
        }

        /// <summary>
        /// Uses the same subreport handler as the document path. The IVA subreport is only loaded
        /// when the current user does not print VAT-inclusive amounts on quotes.
        /// </summary>
        private void CompilaPreventivoReport()
        {
            _rv.LocalReport.SubreportProcessing += LocalReport_SubreportProcessing;

            if (!Session.Instance.CurrentUser.StampaImportiIvatiSuPrevOrdLav)
            {
                subreport = _printerModel.GetReportStream(ReportEnum.SubReportIva);
                _rv.LocalReport.LoadSubreportDefinition("SubIvaGroup", subreport);
            }
 
            subreportTotal = _printerModel.GetReportStream(ReportEnum.SubReportTotal);
            _rv.LocalReport.LoadSubreportDefinition("SubTotalGroup", subreportTotal);

            report = _printerModel.GetReportStream(_tipoReport);
            _rv.LocalReport.LoadReportDefinition(report);

            Preventivo d = (Preventivo)_sorgenteDati;
            if (d == null)
                d = new Preventivo { Dettagli = new List<DettaglioDocumento>() };
            Preventivo p = d;

            // Always compiled as ReportEnum.Preventivo with a null document label, whatever report
            // type the constructor received.
            ivaUtils.CompilaReport(ref _rv, ref _ive, ref totals, p, ReportEnum.Preventivo, true, ref _paramSubRep, null);

            Rv.ProcessingMode = ProcessingMode.Local;
            Rv.RefreshReport();
        }
        
        /// <summary>
        /// Renders the loaded report to PDF and returns a pair whose Key is reportName and whose
        /// Value is the Base64 text of the PDF bytes.
        /// </summary>
        public Coppia ExportReportToPDF(string reportName)
        {
            Coppia doc = new Coppia { Key = reportName, Value = null };
            string[] strStreamIds;
            Warning[] dwWarnings;
            string sMimeType, sEncoding, sFileNameExt;
            byte[] bytes;
            string s;

            try
            {
                sMimeType = string.Empty;
                sEncoding = string.Empty;
                sFileNameExt = string.Empty;

                //Render the report
                bytes = Rv.LocalReport.Render("PDF", null, PageCountMode.Estimate,
                                                                out sMimeType, out sEncoding, out sFileNameExt,
                                                                out strStreamIds, out dwWarnings);
                s = Convert.ToBase64String(bytes);
                doc.Value = s;

            }
            catch (Exception ex)
            {
                // On any rendering failure the exception is logged and the pair is returned with
                // Value still null, so callers must check Value.
                Session.Instance.GoLog.Trace(this, ex);
            }
            return doc;
        }

        /// <summary>
        /// Called by LocalReport once per subreport instance; it picks data sources by subreport
        /// name. Only the plain variants also get their parameter row, wrapped in a one-element
        /// list.
        /// </summary>
        private void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            if ("SubIvaGroup".Equals(e.ReportPath) || "SubIvaGroupSplitPayment".Equals(e.ReportPath))
            {
                e.DataSources.Add(new ReportDataSource("Ive", _ive));
                if ("SubIvaGroup".Equals(e.ReportPath)) e.DataSources.Add(new ReportDataSource("ParamSubRepIva", new List<ParamForSubReportIva>() { _paramSubRep.ParamSubRepIva }));
            }

            if ("SubTotalGroup".Equals(e.ReportPath) || "SubTotalGroupSplitPayment".Equals(e.ReportPath))
            {
                e.DataSources.Add(new ReportDataSource("items", totals));
                if ("SubTotalGroup".Equals(e.ReportPath)) e.DataSources.Add(new ReportDataSource("ParamSubRepTot", new List<ParamForSubReportTot>() { _paramSubRep.ParamSubRepTot }));
            }
        }

    }
}
