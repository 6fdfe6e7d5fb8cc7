/*
 * Hosts a report viewer for one kind of report. The constructor maps the ReportEnum value to a
 * matching print view model, passes along the subreport keys that some layouts need, and makes
 * that view model the DataContext. When the view model raises OnReportRendered with a
 * ReportViewer, the handler swaps that viewer into HostContainer. It also hooks PrintingBegin so
 * the viewer keeps the printer and page range chosen when printing. Close undoes this in order:
 * event links first, then the view model, the viewer and finally the control itself.
 */
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.ViewModel;
using System;
using System.Windows.Forms;
using ObreTo.Utilities;
using Microsoft.Reporting.WinForms;

namespace ObreTo.View
{
    public partial class UCPrintReport : UCBase
    {
        /// <summary>
        /// The report-specific view model chosen in the constructor. It is readonly, so it stays
        /// the same for the control's whole life, and it also serves as the DataContext.
        /// </summary>
        private readonly UCPrintReportAbstractViewModel uc;

        /// <summary>
        /// The viewer most recently delivered by OnReportRendered. It is null until the first
        /// report renders, and each later render replaces it with a new instance.
        /// </summary>
        private ReportViewer reportViewer = null;

        /// <summary>
        /// Any ReportEnum value without a case below makes construction throw, so a new report kind
        /// needs its own case here before this control can show it.
        /// </summary>
        public UCPrintReport(ReportEnum report)
        {
            InitializeComponent();

            // Each view model receives the original report value. Where several cases share one
            // class, as FoglioLavDoc and FoglioLavDocWithCondioniVettura do, that value is the
            // only argument that differs between them.
            switch (report)
            {
                case ReportEnum.Scadenziario:
                    this.uc = new UCPrintReportScadenziarioViewModel(report);
                    break;
                case ReportEnum.FatturatoPerCliente:
                    this.uc = new UCPrintReportFatturatoPerClienteViewModel(report);
                    break;
                case ReportEnum.OperazioneMagazzinoPerMovimento:
                    this.uc = new UCPrintReportOperazioniMagazzinoPerMovimentoViewModel(report);
                    break;
                case ReportEnum.OperazioneMagazzinoPerArticolo:
                    this.uc = new UCPrintReportOperazioniMagazzinoPerArticoloViewModel(report);
                    break;
                case ReportEnum.Inventario:
                    this.uc = new UCPrintReportInventarioViewModel(report);
                    break;
                case ReportEnum.Preventivo:
                    // Document-style reports get two subreport keys, SubReportIva and
                    // SubReportTotal, in that order. The same pair is used by Documento, FattRiep,
                    // FoglioLavDoc, LavEseguita, NotaCredito and RicevutaFiscCmFatt.
                    this.uc = new UCPrintReportPreventivoViewModel(report, ReportEnum.SubReportIva,
                        ReportEnum.SubReportTotal);
                    break;
                case ReportEnum.Anagrafiche:
                    this.uc = new UCPrintReportAnagraficheViewModel(report);
                    break;
                case ReportEnum.Documento:
                    this.uc = new UCPrintReportDocumentoViewModel(report, ReportEnum.SubReportIva,
                        ReportEnum.SubReportTotal);
                    break;
                case ReportEnum.FattRiep:
                    this.uc = new UCPrintReportFattRiepViewModel(report, ReportEnum.SubReportIva,
                        ReportEnum.SubReportTotal);
                    break;
                case ReportEnum.FoglioLavDoc:
                // The two case labels are stacked, so both values reach the same constructor call,
                // and report still holds whichever value was passed in.
                case ReportEnum.FoglioLavDocWithCondioniVettura:
                    this.uc = new UCPrintReportFoglioLavDocViewModel(report, ReportEnum.SubReportIva,
                        ReportEnum.SubReportTotal);
                    break;
                case ReportEnum.LavEseguita:
                    this.uc = new UCPrintReportLavEseguitaViewModel(report, ReportEnum.SubReportIva,
                        ReportEnum.SubReportTotal);
                    break;
                case ReportEnum.NotaCredito:
                    this.uc = new UCPrintReportNotaCreditoViewModel(report, ReportEnum.SubReportIva,
                        ReportEnum.SubReportTotal);
                    break;
                case ReportEnum.Prenotazioni:
                    this.uc = new UCPrintReportPrenotazioniViewModel(report);
                    break;
                case ReportEnum.RicevutaFisc:
                case ReportEnum.RicevutaFiscDupliceCopia:
                    // RicevutaFisc and its DupliceCopia value pass only SubReportTotal, one
                    // subreport key fewer than the document-style reports.
                    this.uc = new UCPrintReportRicevutaFisViewModel(report, ReportEnum.SubReportTotal);
                    break;
                case ReportEnum.RicevutaFiscCmFatt:
                case ReportEnum.RicevutaFiscCmFattDupliceCopia:
                    this.uc = new UCPrintReportRicevutaFisCmFattViewModel(report, ReportEnum.SubReportIva,
                        ReportEnum.SubReportTotal);
                    break;
                case ReportEnum.StatRicambi:
                    this.uc = new UCPrintReportStatRicambiViewModel(report);
                    break;
                case ReportEnum.CertificatoConformita:
                    this.uc = new UCPrintReportCertifConformitaViewModel(report);
                    break;
                case ReportEnum.Veicoli:
                    this.uc = new UCPrintReportMailingStampaSelezioneViewModel(report);
                    break;
                case ReportEnum.RiepilogoDocumentiContabili:
                    this.uc = new UCPrintReportRiepilogoDocumentiContabiliViewModel(report);
                    break;
                case ReportEnum.RiepilogoDocumentiContabiliEsteso:
                    // RiepilogoDocumentiContabiliEsteso has its own case but builds the same view
                    // model as RiepilogoDocumentiContabili; only the report value differs.
                    this.uc = new UCPrintReportRiepilogoDocumentiContabiliViewModel(report);
                    break;
                case ReportEnum.CheckList:
                    this.uc = new UCPrintReportCheckListViewModel(report);
                    break;
                case ReportEnum.DocumentoElettronico:
                    // The Elettronico and SplitPayment variants use SubReportIvaSP and
                    // SubReportTotalSP instead of the plain pair, still in the same two-key form.
                    this.uc = new UCPrintReportDocumentoElettronicoViewModel(report, ReportEnum.SubReportIvaSP,
                        ReportEnum.SubReportTotalSP);
                    break;
                case ReportEnum.NotaCreditoElettronica:
                    this.uc = new UCPrintReportNotaCreditoElettronicaViewModel(report, ReportEnum.SubReportIvaSP,
                        ReportEnum.SubReportTotalSP);
                    break;
                case ReportEnum.FattRiepElettronica:
                    this.uc = new UCPrintReportFattRiepElettronicaViewModel(report, ReportEnum.SubReportIvaSP,
                        ReportEnum.SubReportTotalSP);
                    break;
                case ReportEnum.BollaReso:
                    this.uc = new UCPrintReportBollaResoViewModel(report);
                    break;
                case ReportEnum.DDT:
                    this.uc = new UCPrintReportDDTViewModel(report);
                    break;
                case ReportEnum.DocumentoSplitPayment:
                    this.uc = new UCPrintReportDocumentoSplitPaymentViewModel(report, ReportEnum.SubReportIvaSP,
                        ReportEnum.SubReportTotalSP);
                    break; 
                case ReportEnum.NotaCreditoSplitPayment:
                    this.uc = new UCPrintReportNotaCreditoSplitPaymentViewModel(report, ReportEnum.SubReportIvaSP,
                        ReportEnum.SubReportTotalSP);
                    break;
                case ReportEnum.FattRiepSplitPayment:
                    this.uc = new UCPrintReportFattRiepSplitPaymentViewModel(report, ReportEnum.SubReportIvaSP,
                        ReportEnum.SubReportTotalSP);
                    break;
                case ReportEnum.AssistenzaStradale:
                    this.uc = new UCPrintReportAssistenzaStradaleViewModel(report);
                    break;
                // Each RegimeForfettario variant reuses the view model of its base report but
                // passes SubReportTotal alone, which selects that class's one-key constructor. For
                // example, DocumentoRegimeForfettario builds UCPrintReportDocumentoViewModel with
                // only SubReportTotal.
                case ReportEnum.DocumentoElettronicoRegimeForfettario:
                    this.uc = new UCPrintReportDocumentoElettronicoViewModel(report,
                        ReportEnum.SubReportTotal);
                    break;
                case ReportEnum.DocumentoRegimeForfettario:
                    this.uc = new UCPrintReportDocumentoViewModel(report,
                        ReportEnum.SubReportTotal);
                    break;
                case ReportEnum.FattRiepRegimeForfettario:
                    this.uc = new UCPrintReportFattRiepViewModel(report,
                        ReportEnum.SubReportTotal);
                    break;
                case ReportEnum.FattRiepElettronicaRegimeForfettario:
                    this.uc = new UCPrintReportFattRiepElettronicaViewModel(report,
                        ReportEnum.SubReportTotal);
                    break;
                case ReportEnum.NotaCreditoRegimeForfettario:
                    this.uc = new UCPrintReportNotaCreditoViewModel(report,
                        ReportEnum.SubReportTotal);
                    break;
                case ReportEnum.NotaCreditoElettronicaRegimeForfettario:
                    this.uc = new UCPrintReportNotaCreditoElettronicaViewModel(report,
                        ReportEnum.SubReportTotal);
                    break;
                case ReportEnum.PreventivoRegimeForfettario:
                    this.uc = new UCPrintReportPreventivoViewModel(report,
                        ReportEnum.SubReportTotal);
                    break;
                case ReportEnum.FoglioLavDocRegimeForfettario:
                case ReportEnum.FoglioLavDocWithCondioniVetturaRegimeForfettario:
                    this.uc = new UCPrintReportFoglioLavDocViewModel(report,
                        ReportEnum.SubReportTotal);
                    break;
                case ReportEnum.LavEseguitaRegimeForfettario:
                    this.uc = new UCPrintReportLavEseguitaViewModel(report,
                        ReportEnum.SubReportTotal);
                    break;

                // Reached by every value not listed above, for instance ReportEnum.SubReportIva
                // itself, which this constructor uses only as a subreport key. The message
                // includes the control's type name.
                default:
                    throw new Exception(this.GetType() + ": ReportEnum not specified!");
            }

            // Subscribed only after the switch has assigned uc. Close removes this handler again
            // before it closes the view model.
            this.uc.OnReportRendered += this.uc_OnReportRendered;

            // Set last, so bindings attach to a fully built view model whose render handler is
            // already wired.
            this.DataContext = this.uc;
        }

        /// <summary>
        /// Runs each time the view model produces a rendered report, and report.Data carries the
        /// ReportViewer to show.
        /// </summary>
        private void uc_OnReportRendered(object sender, ReportViewerEventArgs report)
        {
            // The previous viewer is unhooked first, so a replaced viewer no longer holds a
            // handler pointing into this control.
            if (this.reportViewer != null)
                this.reportViewer.PrintingBegin -= reportViewer_PrintingBegin;

            reportViewer = report.Data;
            // The viewer is refreshed before it is hosted, and this call sits outside the try
            // block.
            this.reportViewer.RefreshReport();

            try
            {
                // Placing the viewer in HostContainer replaces whatever child was there.
                // PrintingBegin is wired only if this assignment succeeds, so after a failure the
                // new viewer is stored in the field but has no print handler.
                this.HostContainer.Child = this.reportViewer;

                reportViewer.PrintingBegin += reportViewer_PrintingBegin;
            }
            catch (Exception ex)
            {
                // Hosting failures are logged through the session logger and not rethrown, so the
                // render event handler returns normally.
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        /// <summary>
        /// Copies the printer name and the FromPage/ToPage range chosen for this print job into the
        /// viewer's own PrinterSettings, so the viewer keeps the last values used. For example,
        /// printing pages 2 to 4 leaves FromPage 2 and ToPage 4 on the viewer.
        /// </summary>
        private void reportViewer_PrintingBegin(object sender, ReportPrintEventArgs e)
        {
            reportViewer.PrinterSettings.PrinterName = e.PrinterSettings.PrinterName;
            reportViewer.PrinterSettings.FromPage = e.PrinterSettings.FromPage;
            reportViewer.PrinterSettings.ToPage = e.PrinterSettings.ToPage;
        }

        /// <summary>
        /// Handlers are detached before their sources are closed or disposed, so neither the view
        /// model nor the viewer can call back into a control that is being torn down. Dispose on
        /// this control runs last.
        /// </summary>
        public override void Close()
        {
            if (this.uc != null)
            {
                this.uc.OnReportRendered -= this.uc_OnReportRendered;
                this.uc.Close();
            }

            if (this.reportViewer != null)
            {
                this.reportViewer.PrintingBegin -= this.reportViewer_PrintingBegin;
                this.reportViewer.Dispose();
            }
            Dispose();
        }
    }
}
