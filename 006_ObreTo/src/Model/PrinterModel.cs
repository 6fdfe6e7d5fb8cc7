/*
 * Maps report kinds to .rdlc file names and fetches the matching report definition as a Stream
 * through the printer channel, either synchronously or on a background task. Each fetch looks the
 * kind up in reportMapping, takes the channel from PrinterProxy and calls GetReportStream with the
 * file name. The async variants differ only in which private completion method, and so which
 * public event, receives the stream, so callers subscribe to the event that matches the method
 * before calling it. Every path checks IsDisposed first and sends exceptions to ManageException
 * rather than letting them escape.
 */
using System.Collections.Generic;
using System.IO;
using ObreTo.Utilities;
using System;

namespace ObreTo.Model
{
    public class PrinterModel : BaseModel
    {
        /// <summary>
        /// Lookup from report kind to the .rdlc file name passed to the printer channel. A
        /// ReportEnum value missing here makes the indexer throw KeyNotFoundException, which each
        /// fetch method catches and hands to ManageException, so the caller gets null or no event.
        /// Several names differ from their enum member, e.g. NotaCredito maps to NC.rdlc and
        /// FoglioLavDocWithCondioniVettura to OrdineLavoro.rdlc, so edit this table rather than
        /// deriving names from the enum.
        /// </summary>
        private readonly Dictionary<ReportEnum, string> reportMapping = new Dictionary<ReportEnum, string>()
        {
            { ReportEnum.FatturatoPerCliente, "FatturatoPerCliente.rdlc" },
            { ReportEnum.Scadenziario, "Scadenziario.rdlc" },
            { ReportEnum.OperazioneMagazzinoPerArticolo, "OperazioniMagazzinoPerArticoli.rdlc" },
            { ReportEnum.OperazioneMagazzinoPerMovimento, "OperazioniMagazzinoPerMovimenti.rdlc" },
            { ReportEnum.Inventario, "Inventario.rdlc" },
            { ReportEnum.Preventivo, "Preventivo.rdlc" },
            { ReportEnum.Anagrafiche, "Anagrafiche.rdlc" },
            { ReportEnum.Documento, "Documento.rdlc" },
            { ReportEnum.FattRiep, "FattRiep.rdlc" },
            { ReportEnum.FoglioLavDoc, "FoglioLavDoc.rdlc" },
            { ReportEnum.FoglioLavDocWithCondioniVettura, "OrdineLavoro.rdlc" },
            { ReportEnum.LavEseguita, "LavEseguita.rdlc" },
            { ReportEnum.NotaCredito, "NC.rdlc" },
            { ReportEnum.Prenotazioni, "Prenotazioni.rdlc" },
            { ReportEnum.RicevutaFisc, "RicevutaFisc.rdlc" },
            { ReportEnum.RicevutaFiscCmFatt, "RicevutaFiscCmFatt.rdlc" },
            { ReportEnum.StatRicambi, "StatRicambi.rdlc" },
            { ReportEnum.CertificatoConformita, "CertifConformita.rdlc" },
            { ReportEnum.SubReportIva, "SubIvaGroup.rdlc" },
            { ReportEnum.SubReportTotal, "SubTotalGroup.rdlc" },
            { ReportEnum.Veicoli, "Veicoli.rdlc" },
            { ReportEnum.RiepilogoDocumentiContabili, "RiepilogoDocumentiContabili.rdlc" },
            { ReportEnum.RiepilogoDocumentiContabiliEsteso, "RiepilogoDocumentiContabiliEsteso.rdlc" },
            { ReportEnum.CheckList, "CheckListTagliando.rdlc" },
            { ReportEnum.DocumentoElettronico, "DocumentoElettronico.rdlc" },
            { ReportEnum.SubReportIvaSP, "SubIvaGroupSplitPayment.rdlc" },
            { ReportEnum.SubReportTotalSP, "SubTotalGroupSplitPayment.rdlc" },
            { ReportEnum.NotaCreditoElettronica, "NCElettronica.rdlc" },
            { ReportEnum.FattRiepElettronica, "FattRiepElettronica.rdlc" },
            { ReportEnum.BollaReso, "BollaReso.rdlc" },
            { ReportEnum.DDT, "DDT.rdlc" },
            { ReportEnum.DocumentoSplitPayment, "DocumentoSplitPayment.rdlc" },
            { ReportEnum.NotaCreditoSplitPayment, "NCSplitPayment.rdlc" },
            { ReportEnum.FattRiepSplitPayment, "FattRiepSplitPayment.rdlc" },
            { ReportEnum.RicevutaFiscDupliceCopia, "RicevutaFiscDupliceCopia.rdlc" },
            { ReportEnum.RicevutaFiscCmFattDupliceCopia, "RicevutaFiscCmFattDupliceCopia.rdlc" },
            { ReportEnum.AssistenzaStradale, "AssistenzaStradale.rdlc" },
            { ReportEnum.DocumentoElettronicoRegimeForfettario, "DocumentoElettronicoRegimeForfettario.rdlc" },
            { ReportEnum.DocumentoRegimeForfettario, "DocumentoRegimeForfettario.rdlc" },
            { ReportEnum.FattRiepRegimeForfettario, "FattRiepRegimeForfettario.rdlc" },
            { ReportEnum.FattRiepElettronicaRegimeForfettario, "FattRiepElettronicaRegimeForfettario.rdlc" },
            { ReportEnum.NotaCreditoRegimeForfettario, "NCRegimeForfettario.rdlc" },
            { ReportEnum.NotaCreditoElettronicaRegimeForfettario, "NCElettronicaRegimeForfettario.rdlc" },
            { ReportEnum.FoglioLavDocRegimeForfettario, "FoglioLavDocRegimeForfettario.rdlc" },
            { ReportEnum.PreventivoRegimeForfettario, "PreventivoRegimeForfettario.rdlc" },
            { ReportEnum.LavEseguitaRegimeForfettario, "LavEseguitaRegimeForfettario.rdlc" },
            { ReportEnum.FoglioLavDocWithCondioniVetturaRegimeForfettario, "OrdineLavoroRegimeForfettario.rdlc" }

        };


        #region Public Events

        /// <summary>
        /// Raised by GetReportStreamAsync from inside the started task, so handlers may run on a
        /// thread other than the caller's; it is raised a second time with null args when a
        /// subscriber threw during the first raise.
        /// </summary>
        public event StreamEventHandler OnGetReportCompleted;
        /// <summary>
        /// Raised by GetOtherReportStreamAsync, with the same null-args second raise as
        /// OnGetReportCompleted.
        /// </summary>
        public event StreamEventHandler OnGetOtherReportCompleted;
        /// <summary>
        /// Raised by GetSubReportStreamAsync; unlike the two events above, a handler exception only
        /// goes to ManageException and no null-args raise follows.
        /// </summary>
        public event StreamEventHandler OnGetSubReportCompleted;
        public event StreamEventHandler OnGetSubReportTotalCompleted;
        public event StreamEventHandler OnGetSubReportDettagliCompleted;
        
        #endregion

        #region Public Methods
        /// <summary>
        /// Blocking fetch that returns the channel's stream, or null when the model is disposed,
        /// the kind has no mapping or the channel call throws, so callers must null-check the
        /// result.
        /// </summary>
        public Stream GetReportStream(ReportEnum reportType)
        {
            IPrinterChannel channel = null;

            if (this.IsDisposed)
                return null;
            try
            {
                channel = this.PrinterProxy;
                return channel.GetReportStream(this.reportMapping[reportType]);
            }
            catch (System.Exception ex)
            {
                this.ManageException(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns at once; the lookup and channel call run inside a task from
        /// Task.Factory.StartNew and the result arrives through OnGetReportCompleted. The task is
        /// not kept, so that event is the only way to observe completion. If the model is already
        /// disposed nothing starts and no event is raised.
        /// </summary>
        public void GetReportStreamAsync(ReportEnum reportType)
        {
            // This outer try covers only the disposed check and starting the task; failures inside
            // the task go to the inner catch, which raises no event, so when the lookup or channel
            // call fails the subscriber gets no callback at all.
            try
            {
                if (!this.IsDisposed)
                {
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                        {

                            IPrinterChannel channel = null;

                            try
                            {
                                channel = this.PrinterProxy;
                                this.OnGetReportStreamCompleted(channel.GetReportStream(this.reportMapping[reportType]));

                            }
                            catch (System.Exception ex)
                            {
                                this.ManageException(ex);
                            }
                        });
                }
            }
            catch (System.Exception ex)
            {
                this.ManageException(ex);
            }
        }

        /// <summary>
        /// Same flow as GetReportStreamAsync, but delivered through OnGetOtherReportCompleted, so a
        /// second report can be fetched without the first report's handler firing for it.
        /// </summary>
        public void GetOtherReportStreamAsync(ReportEnum reportType)
        {
            try
            {
                if (!this.IsDisposed)
                {
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {

                        IPrinterChannel channel = null;

                        try
                        {
                            channel = this.PrinterProxy;
                            this.OnGetOtherReportStreamCompleted(channel.GetReportStream(this.reportMapping[reportType]));

                        }
                        catch (System.Exception ex)
                        {
                            this.ManageException(ex);
                        }
                    });
                }
            }
            catch (System.Exception ex)
            {
                this.ManageException(ex);
            }
        }

        /// <summary>
        /// Same flow, delivered through OnGetSubReportCompleted; any mapped kind is accepted, and
        /// only the event chosen tells subscribers which request finished.
        /// </summary>
        public void GetSubReportStreamAsync(ReportEnum reportType)
        {
            try
            {
                if (!this.IsDisposed)
                {
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                        {

                            IPrinterChannel channel = null;

                            try
                            {
                                channel = this.PrinterProxy;
                                this.OnGetSubReportStreamCompleted(channel.GetReportStream(this.reportMapping[reportType]));

                            }
                            catch (System.Exception ex)
                            {
                                this.ManageException(ex);
                            }
                        });
                }
            }
            catch (System.Exception ex)
            {
                this.ManageException(ex);
            }
        }

        /// <summary>
        /// Same flow, delivered through OnGetSubReportTotalCompleted.
        /// </summary>
        public void GetSubReportTotalStreamAsync(ReportEnum reportType)
        {
            try
            {
                if (!this.IsDisposed)
                {
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {

                        IPrinterChannel channel = null;

                        try
                        {
                            channel = this.PrinterProxy;
                            this.OnGetSubReportTotalStreamCompleted(channel.GetReportStream(this.reportMapping[reportType]));

                        }
                        catch (System.Exception ex)
                        {
                            this.ManageException(ex);
                        }
                    });
                }
            }
            catch (System.Exception ex)
            {
                this.ManageException(ex);
            }
        }

        /// <summary>
        /// Same flow, delivered through OnGetSubReportDettagliCompleted. The five async methods can
        /// be in flight together, and because each has its own event a subscriber does not have to
        /// tell the results apart.
        /// </summary>
        public void GetSubReportDettagliStreamAsync(ReportEnum reportType)
        {
            try
            {
                if (!this.IsDisposed)
                {
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {

                        IPrinterChannel channel = null;

                        try
                        {
                            channel = this.PrinterProxy;
                            this.OnGetSubReportDettagliStreamCompleted(channel.GetReportStream(this.reportMapping[reportType]));

                        }
                        catch (System.Exception ex)
                        {
                            this.ManageException(ex);
                        }
                    });
                }
            }
            catch (System.Exception ex)
            {
                this.ManageException(ex);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Wraps the stream in StreamEventArgs and raises OnGetReportCompleted. If any subscriber
        /// throws, the catch raises the event again with null args so subscribers see the failure,
        /// then reports the exception. Handlers must therefore accept a null StreamEventArgs and
        /// may be entered twice for one fetch.
        /// </summary>
        private void OnGetReportStreamCompleted(Stream s)
        {
            try
            {
                if (this.OnGetReportCompleted != null)
                {
                    this.OnGetReportCompleted(this, new StreamEventArgs(s));
                }
            }
            catch (System.Exception ex)
            {
                if (this.OnGetReportCompleted != null)
                {
                    this.OnGetReportCompleted(this, null);
                }
                this.ManageException(ex);
            }
        }

        /// <summary>
        /// Same two-step raise as OnGetReportStreamCompleted, for OnGetOtherReportCompleted.
        /// </summary>
        private void OnGetOtherReportStreamCompleted(Stream s)
        {
            try
            {
                if (this.OnGetOtherReportCompleted != null)
                {
                    this.OnGetOtherReportCompleted(this, new StreamEventArgs(s));
                }
            }
            catch (System.Exception ex)
            {
                if (this.OnGetOtherReportCompleted != null)
                {
                    this.OnGetOtherReportCompleted(this, null);
                }
                this.ManageException(ex);
            }
        }
        
        /// <summary>
        /// Raises OnGetSubReportCompleted once; if a subscriber throws, the remaining subscribers
        /// in the invocation list are not called and the exception goes only to ManageException,
        /// with no null-args notification.
        /// </summary>
        private void OnGetSubReportStreamCompleted(Stream s)
        {
            try
            {
                if (this.OnGetSubReportCompleted != null)
                {
                    this.OnGetSubReportCompleted(this, new StreamEventArgs(s));
                }
            }
            catch (System.Exception ex)
            {
                this.ManageException(ex);
            }
        }

        private void OnGetSubReportTotalStreamCompleted(Stream s)
        {
            try
            {
                if (this.OnGetSubReportTotalCompleted != null)
                {
                    this.OnGetSubReportTotalCompleted(this, new StreamEventArgs(s));
                }
            }
            catch (System.Exception ex)
            {
                this.ManageException(ex);
            }
        }

        private void OnGetSubReportDettagliStreamCompleted(Stream s)
        {
            try
            {
                if (this.OnGetSubReportDettagliCompleted != null)
                {
                    this.OnGetSubReportDettagliCompleted(this, new StreamEventArgs(s));
                }
            }
            catch (System.Exception ex)
            {
                this.ManageException(ex);
            }
        }
        #endregion

        #region Delegates

        /// <summary>
        /// Shared signature of all five events; the args object is null only in the second raise
        /// that follows a subscriber exception.
        /// </summary>
        public delegate void StreamEventHandler(object sender, StreamEventArgs s);

        #endregion
        
    }
}
