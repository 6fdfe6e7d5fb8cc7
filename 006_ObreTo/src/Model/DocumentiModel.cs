/*
 * Client-side model that forwards document requests to the service channel returned by GoProxy:
 * invoiced totals per customer, work sheets, issued documents, transport documents, payment causes
 * and mailing checks. The asynchronous methods start a task that calls the channel, pass the
 * result to a private OnEnd handler for light post-processing, and raise the matching event. The
 * synchronous methods call the channel directly and return the result, or a fallback value when
 * the model is disposed or the call fails. All methods check IsDisposed before calling, send
 * errors to ManageException, and most write operations announce the change through EventManager.
 * Document details are rebuilt as plain DettaglioDocumento objects before sending and wrapped as
 * DettaglioDocumentoDataGrid objects after receiving.
 */
using ObreTo.Service;
using Mivora.Common.CommonObject;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ObreTo.Utilities;

namespace ObreTo.Model
{
    /// <summary>
    /// GoProxy, IsDisposed, ManageException and LocRM are used here but not declared in this class.
    /// Asynchronous results arrive only through the events below, so a caller must subscribe before
    /// calling the matching ...Async method. Each event is raised on the thread that runs the
    /// started task, not on the thread that called the method.
    /// </summary>
    public class DocumentiModel : BaseModel
    {
        #region FATTURE

        #region FATTURE FATTURATO CLIENTE

        public delegate void FatturatoClienteEventHandler(object sender, FatturatoClienteEventArgs pe);
        /// <summary>
        /// Raised by OnEndGetFatturatoCliente with the issued documents for one customer in a date
        /// range, or with a null list when the service returns null.
        /// </summary>
        public event FatturatoClienteEventHandler OnGetFatturatoClienteCompleted;

        /// <summary>
        /// Returns at once. The list arrives later through OnGetFatturatoClienteCompleted. If the
        /// model is already disposed, no task starts and the event is never raised.
        /// </summary>
        public void GetFatturatoClienteAsync(DateTime dtInizio, DateTime dtFine, int idCliente)
        {
            // The variable is assigned only inside the task's lambda, so the channel is obtained
            // on the task's thread rather than the caller's.
            IGoManagementChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    // This inner try/catch is the only handler for failures in the service call or
                    // in the event subscribers. When it catches, ManageException receives the
                    // error and OnGetFatturatoClienteCompleted is not raised.
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = GoProxy;
                            // The service call finishes before OnEndGetFatturatoCliente runs, so
                            // post-processing and the event happen on the task's thread.
                            OnEndGetFatturatoCliente(channel.GetFatturatoCliente(dtInizio, dtFine, idCliente));
                        }
                        catch (Exception er)
                        {
                            ManageException(er);
                        }
                    });
                }
            }
            catch (Exception er)
            {
                // This outer catch only sees exceptions thrown while the task is being created or
                // scheduled, not exceptions from inside the task.
                ManageException(er);
            }
        }

        /// <summary>
        /// Fills each document's StatoDocDesc with a short label for its Stato byte, then raises
        /// OnGetFatturatoClienteCompleted with the list.
        /// </summary>
        private void OnEndGetFatturatoCliente(DocumentoEmesso[] elencoTmp)
        {
            try
            {
                // Stays null when the service returns null, and the event then carries a null list
                // instead of an empty one.
                List<DocumentoEmesso> elenco = null;
                if (elencoTmp != null)
                {
                    // ToList copies only the references, so setting StatoDocDesc below changes the
                    // same DocumentoEmesso objects the service returned.
                    elenco = elencoTmp.ToList();

                    foreach (var item in elenco)
                    {
                        // Stato is a byte, so each enum member is cast to byte for the comparison.
                        // For example, a document whose Stato equals
                        // (byte)StatoAbstractDocumento.NotadiCredito gets "N.C.".
                        switch (item.Stato)
                        {
                            case (byte)StatoAbstractDocumento.FoglioDiLavoro_Aperto:
                                item.StatoDocDesc = "FL Ap";
                                break;
                            case (byte)StatoAbstractDocumento.FoglioDiLavoro_Chiuso:
                                item.StatoDocDesc = "FL Ch";
                                break;
                            case (byte)StatoAbstractDocumento.Fattura:
                                item.StatoDocDesc = "Fat.";
                                break;
                            case (byte)StatoAbstractDocumento.RiepilogativaDifferita:
                                item.StatoDocDesc = "R.F.";
                                break;
                            case (byte)StatoAbstractDocumento.NotadiCredito:
                                item.StatoDocDesc = "N.C.";
                                break;
                            default:
                                // Any Stato value not listed above, including values outside the
                                // enum, gets the same label as an open work sheet.
                                item.StatoDocDesc = "FL Ap";
                                break;
                        }
                    }
                }
                // Raised even when the list is null, so subscribers must handle a null list.
                if (OnGetFatturatoClienteCompleted != null)
                    OnGetFatturatoClienteCompleted(this, new FatturatoClienteEventArgs(elenco));
            }
            catch (Exception er)
            {
                ManageException(er);
            }
        }
        #endregion

        #region FOGLI DI LAVORO

        #endregion 

        #region TESTATE FOGLI DI LAVORO

        public delegate void FogliLavoroTestateEventHandler(object sender, TestateDocEmessiEventArgs pe);
        /// <summary>
        /// Raised by OnEndGetTestateFogliLavoro with the work sheet headers, newest Codice first,
        /// or with null.
        /// </summary>
        public event FogliLavoroTestateEventHandler OnGetElencoCompleted;

        /// <summary>
        /// Same pattern as GetFatturatoClienteAsync: no event is raised when disposed, and none is
        /// raised if the task fails before the handler runs.
        /// </summary>
        public void GetTestateFogliLavoroAsync(DateTime dtInizio, DateTime dtFine)
        {
            IGoManagementChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = GoProxy;
                            OnEndGetTestateFogliLavoro(channel.GetTestateFogliDiLavoro(dtInizio, dtFine));
                        }
                        catch (Exception er)
                        {
                            ManageException(er);
                        }
                    });
                }
            }
            catch (Exception er)
            {
                ManageException(er);
            }
        }

        private void OnEndGetTestateFogliLavoro(DocumentoEmesso[] elencoTmp)
        {
            try
            {
                List<DocumentoEmesso> elenco = null;
                if (elencoTmp != null)
                    elenco = elencoTmp.OrderByDescending(l => l.Codice).ToList();
                if (OnGetElencoCompleted != null)
                    OnGetElencoCompleted(this, new TestateDocEmessiEventArgs(elenco));
            }
            catch (Exception er)
            {
                ManageException(er);
            }
        }

        #endregion

        #endregion

        #region FATTURE E FOGLI DI LAVORO

        public delegate void DocumentoEmessoEventHandler(object sender, DocumentoEmessoEventArgs pe);
        /// <summary>
        /// Raised with the single work sheet fetched by GetFoglioDiLavoroAsync. The result is
        /// passed as received, so its details are not wrapped as DettaglioDocumentoDataGrid.
        /// </summary>
        public event DocumentoEmessoEventHandler OnGetFoglioDiLavoroCompleted;

        /// <summary>
        /// Fetches one work sheet by id on a task. The result reaches subscribers of
        /// OnGetFoglioDiLavoroCompleted unchanged.
        /// </summary>
        public void GetFoglioDiLavoroAsync(int idFoglioDiLavoro)
        {
            IGoManagementChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = GoProxy;
                            OnEndGetFoglioDiLavoro(channel.GetFoglioDiLavoro(idFoglioDiLavoro));
                        }
                        catch (Exception er)
                        {
                            ManageException(er);
                        }
                    });
                }
            }
            catch (Exception er)
            {
                ManageException(er);
            }
        }

        private void OnEndGetFoglioDiLavoro(DocumentoEmesso result)
        {
            try
            {
                if (OnGetFoglioDiLavoroCompleted != null)
                    OnGetFoglioDiLavoroCompleted(this, new DocumentoEmessoEventArgs(result));
            }
            catch (Exception er)
            {
                ManageException(er);
            }
        }

        /// <summary>
        /// Fire-and-forget save of a new work sheet. The service's returned document is ignored,
        /// and fdl's details are replaced in place by ParseDocumentoEmessoForWcf.
        /// </summary>
        public void InsertFoglioDiLavoroOnClose(DocumentoEmesso fdl)
        {
            IGoManagementChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    channel = GoProxy;
                    channel.InsertFoglioDiLavoro(ParseDocumentoEmessoForWcf(fdl));
                }
                // Sits outside the IsDisposed check, so the change notification is raised even
                // when no service call was made. It is skipped only when the call throws.
                EventManager.Instance.RaiseOnDocumentoEmessoChanged(this, EventArgs.Empty);
            }
            catch (Exception er)
            {
                ManageException(er);
            }
        }

        /// <summary>
        /// Same as InsertFoglioDiLavoroOnClose, but calls UpdateFoglioDiLavoro on the channel. The
        /// notification follows the same rule.
        /// </summary>
        public void UpdateFoglioDiLavoroOnClose(DocumentoEmesso fdl)
        {
            IGoManagementChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    channel = GoProxy;
                    channel.UpdateFoglioDiLavoro(ParseDocumentoEmessoForWcf(fdl));
                }
                EventManager.Instance.RaiseOnDocumentoEmessoChanged(this, EventArgs.Empty);
            }
            catch (Exception er)
            {
                ManageException(er);
            }
        }

        /// <summary>
        /// Rebuilds each detail line as a plain DettaglioDocumento through its constructor before
        /// the document is sent. It changes d itself and returns that same instance. Null d, null
        /// Dettagli and empty Dettagli all pass through unchanged.
        /// </summary>
        private DocumentoEmesso ParseDocumentoEmessoForWcf(DocumentoEmesso d)
        {
            if (d == null) return d;
            if (d.Dettagli != null && d.Dettagli.Any())
            {
                // Assigns a new list to d.Dettagli, so the caller's object also ends up holding
                // the plain details after any send.
                d.Dettagli = d.Dettagli.Select(x => new DettaglioDocumento(x)).ToList();
            }
            return d;
        }

        /// <summary>
        /// Inverse of ParseDocumentoEmessoForWcf for received documents. It wraps every detail in a
        /// DettaglioDocumentoDataGrid built with the given VAT list, then casts each back to
        /// DettaglioDocumento so it fits the Dettagli list type.
        /// </summary>
        private DocumentoEmesso RestoreDocumentoEmessoWithDettagliDatagrid(DocumentoEmesso d, List<Iva> ivaList)
        {
            if (d == null) return d;
            if (d.Dettagli != null && d.Dettagli.Any())
            {
                // Cast<DettaglioDocumento> succeeds only because DettaglioDocumentoDataGrid is
                // used here as a DettaglioDocumento. Each element's runtime type stays
                // DettaglioDocumentoDataGrid.
                d.Dettagli = d.Dettagli.Select(a => new DettaglioDocumentoDataGrid(a, ivaList)).Cast<DettaglioDocumento>().ToList();
            }
            return d;
        }

        /// <summary>
        /// Replaces each element of docs in place and returns the same array. It reads docs.Length,
        /// so docs must not be null. Null elements stay null through the single-document overload.
        /// </summary>
        private DocumentoEmesso[] RestoreDocumentoEmessoWithDettagliDatagrid(DocumentoEmesso[] docs, List<Iva> ivaList)
        {
            for (int i = 0; i < docs.Length; i++)
            {
                docs[i] = RestoreDocumentoEmessoWithDettagliDatagrid(docs[i], ivaList);
            }
            return docs;
        }

        /// <summary>
        /// Saves a new work sheet and returns the service's copy with grid-wrapped details. It
        /// returns fdl unchanged when disposed and null when anything throws, so callers must check
        /// for null.
        /// </summary>
        public DocumentoEmesso InsertFoglioDiLavoro(DocumentoEmesso fdl, List<Iva> ivaList)
        {
            IGoManagementChannel channel = null;
            try
            {
                if (!IsDisposed)
                {
                    channel = GoProxy;
                    // Order matters: convert details, call the service, then wrap the returned
                    // details using ivaList. The notification is raised only after a call that did
                    // not throw.
                    var tmp = RestoreDocumentoEmessoWithDettagliDatagrid(channel.InsertFoglioDiLavoro(ParseDocumentoEmessoForWcf(fdl)), ivaList);
                    EventManager.Instance.RaiseOnDocumentoEmessoChanged(this, EventArgs.Empty);
                    return tmp;
                }
                return fdl;
            }
            catch (Exception er)
            {
                ManageException(er);
                return null;
            }
        }

        /// <summary>
        /// Same contract as InsertFoglioDiLavoro, including fdl on dispose and null on failure, but
        /// the channel call is UpdateFoglioDiLavoro.
        /// </summary>
        public DocumentoEmesso UpdateFoglioDiLavoro(DocumentoEmesso fdl, List<Iva> ivaList)
        {
            IGoManagementChannel channel = null;
            try
            {
                if (!IsDisposed)
                {
                    channel = GoProxy;
                    var tmp = RestoreDocumentoEmessoWithDettagliDatagrid(channel.UpdateFoglioDiLavoro(ParseDocumentoEmessoForWcf(fdl)), ivaList);
                    EventManager.Instance.RaiseOnDocumentoEmessoChanged(this, EventArgs.Empty);
                    return tmp;
                }
                return fdl;
            }
            catch (Exception er)
            {
                ManageException(er);
                return null;
            }
        }

        /// <summary>
        /// Returns the service's result. It returns -2 when the model is disposed and -1 when the
        /// call throws, so callers can tell these cases apart from whatever the service returns.
        /// </summary>
        public int DeleteFoglioDiLavoro(int idFoglioDiLavoro)
        {
            IGoManagementChannel channel = null;
            try
            {
                if (IsDisposed)
                {
                    return -2;
                }
                channel = GoProxy;
                int ret = channel.DeleteFoglioDiLavoro(idFoglioDiLavoro);
                // Raised only after the delete call returns without throwing.
                EventManager.Instance.RaiseOnDocumentoEmessoChanged(this, EventArgs.Empty);
                return ret;
            }
            catch (Exception er)
            {
                ManageException(er);
                return -1;
            }
        }

        /// <summary>
        /// Synchronous fetch. It returns null both when the model is disposed and when the call
        /// throws. The details come back as received, without DataGrid wrapping.
        /// </summary>
        public DocumentoEmesso GetDocumentoEmesso(int idDocumentoEmesso)
        {
            DocumentoEmesso retDoc = null;
            IGoManagementChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    channel = GoProxy;
                    retDoc = channel.GetDocumentoEmesso(idDocumentoEmesso);
                }
            }
            catch (Exception er)
            {
                ManageException(er);
            }
            return retDoc;
        }

        /// <summary>
        /// Shares DocumentoEmessoEventHandler with OnGetFoglioDiLavoroCompleted but is raised only
        /// by GetDocumentoEmessoAsync.
        /// </summary>
        public event DocumentoEmessoEventHandler OnGetDocumentoEmessoCompleted;

        /// <summary>
        /// Asynchronous counterpart of GetDocumentoEmesso. Nothing is raised when disposed or when
        /// the service call fails.
        /// </summary>
        public void GetDocumentoEmessoAsync(int idDocumentoEmesso)
        {
            IGoManagementChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = GoProxy;
                            OnEndGetDocumentoEmesso(channel.GetDocumentoEmesso(idDocumentoEmesso));
                        }
                        catch (Exception er)
                        {
                            ManageException(er);
                        }
                    });
                }
            }
            catch (Exception er)
            {
                ManageException(er);
            }
        }

        private void OnEndGetDocumentoEmesso(DocumentoEmesso result)
        {
            try
            {
                if (OnGetDocumentoEmessoCompleted != null)
                    OnGetDocumentoEmessoCompleted(this, new DocumentoEmessoEventArgs(result));
            }
            catch (Exception er)
            {
                ManageException(er);
            }
        }

        /// <summary>
        /// A plain EventHandler. The AnagraficaPerFatturaRiepilogativa[] result is passed as the
        /// sender argument with EventArgs.Empty, so subscribers must cast sender to read it.
        /// </summary>
        public event EventHandler OnGetAnagraficheListPerFatturaRiepilogativaCompleted;

        /// <summary>
        /// Fetches on a task, using the given end date, the customer list offered for building a
        /// summary invoice.
        /// </summary>
        public void GetDocumentiEmessoListPerFatturaRiepilogativaAsync(DateTime fineDataLavorazione)
        {
            IGoManagementChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = GoProxy;
                            OnEndGetDocumentiEmessoListPerFatturaRiepilogativa(channel.GetDocumentiEmessoListPerFatturaRiepilogativa(fineDataLavorazione));
                        }
                        catch (Exception er)
                        {
                            ManageException(er);
                        }
                    });
                }
            }
            catch (Exception er)
            {
                ManageException(er);
            }
        }

        /// <summary>
        /// Passes the array on without copying or checking it, so a null result reaches subscribers
        /// as a null sender.
        /// </summary>
        private void OnEndGetDocumentiEmessoListPerFatturaRiepilogativa(AnagraficaPerFatturaRiepilogativa[] result)
        {
            try
            {
                if (OnGetAnagraficheListPerFatturaRiepilogativaCompleted != null)
                    OnGetAnagraficheListPerFatturaRiepilogativaCompleted(result, EventArgs.Empty);
            }
            catch (Exception er)
            {
                ManageException(er);
            }
        }

        /// <summary>
        /// Like OnGetAnagraficheListPerFatturaRiepilogativaCompleted, the
        /// DocumentoEmessoPerRiepilogativa result travels in the sender argument.
        /// </summary>
        public event EventHandler OnGetDocumentoEmessoPerFatturaRiepilogativaCompleted;

        /// <summary>
        /// Asks the service for one customer's summary-invoice data up to fineDataLavorazione and
        /// raises OnGetDocumentoEmessoPerFatturaRiepilogativaCompleted with it.
        /// </summary>
        public void GetDocumentoEmessoPerFatturaRiepilogativaAsync(DateTime fineDataLavorazione, int idCliente)
        {
            IGoManagementChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = GoProxy;
                            OnEndGetDocumentoEmessoPerFatturaRiepilogativa(channel.GetDocumentoEmessoPerFatturaRiepilogativa(fineDataLavorazione, idCliente));
                        }
                        catch (Exception er)
                        {
                            ManageException(er);
                        }
                    });
                }
            }
            catch (Exception er)
            {
                ManageException(er);
            }
        }

        private void OnEndGetDocumentoEmessoPerFatturaRiepilogativa(DocumentoEmessoPerRiepilogativa result)
        {
            try
            {
                if (OnGetDocumentoEmessoPerFatturaRiepilogativaCompleted != null)
                    OnGetDocumentoEmessoPerFatturaRiepilogativaCompleted(result, EventArgs.Empty);
            }
            catch (Exception er)
            {
                ManageException(er);
            }
        }

        public delegate void TestateDocEmessiEventHandler(object sender, TestateDocEmessiEventArgs pe);
        /// <summary>
        /// Shared by GetTestateDocsAsyncForReprint and GetTestateDocsAsync. Both end in
        /// OnEndGetTestateDocs, so subscribers cannot tell which request produced a given list.
        /// </summary>
        public event TestateDocEmessiEventHandler OnGetTestateDocsCompleted;

        /// <summary>
        /// All arguments, including the optional ones with defaults false, false and 0, are passed
        /// unchanged to GetReprintDocs on the channel.
        /// </summary>
        public void GetTestateDocsAsyncForReprint(DateTime dtInizio, DateTime dtFine, byte doc2Reprint, bool isPA = false, bool isVendita = false, byte tipoFattElettronica = 0)
        {
            IGoManagementChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = GoProxy;
                            OnEndGetTestateDocs(channel.GetReprintDocs(dtInizio, dtFine, doc2Reprint, isPA, isVendita, tipoFattElettronica));
                        }
                        catch (Exception er)
                        {
                            ManageException(er);
                        }
                    });
                }
            }
            catch (Exception er)
            {
                ManageException(er);
            }
        }

        /// <summary>
        /// Each bool is passed in the same position to GetTestateDocs on the channel. This method
        /// applies no filtering of its own.
        /// </summary>
        public void GetTestateDocsAsync(DateTime dtInizio, DateTime dtFine, bool estraFatt, bool estraLavEs, bool estraRicFisc, bool estraRFNoPag, bool estraNotaCred, bool estraeFattCartGenerica, bool estraeFattCartVendita, bool estraeFattElettrPA, bool estraeFattElettrB2B, bool estraeFattElettrB2BVendita)
        {
            IGoManagementChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = GoProxy;

                            OnEndGetTestateDocs(channel.GetTestateDocs(dtInizio, dtFine, estraFatt, estraLavEs, estraRicFisc, estraRFNoPag, estraNotaCred, estraeFattCartGenerica, estraeFattCartVendita, estraeFattElettrPA, estraeFattElettrB2B, estraeFattElettrB2BVendita));
                        }
                        catch (Exception er)
                        {
                            ManageException(er);
                        }
                    });
                }
            }
            catch (Exception er)
            {
                ManageException(er);
            }
        }

        /// <summary>
        /// Turns the array into a list, keeping the service's order, and raises
        /// OnGetTestateDocsCompleted.
        /// </summary>
        private void OnEndGetTestateDocs(DocumentoEmesso[] elencoTmp)
        {
            try
            {
                List<DocumentoEmesso> elenco = null;
                if (elencoTmp != null)
                    elenco = elencoTmp.ToList();
                if (OnGetTestateDocsCompleted != null)
                    OnGetTestateDocsCompleted(this, new TestateDocEmessiEventArgs(elenco));
            }
            catch (Exception er)
            {
                // When a subscriber or the copy throws, the event is raised again with a null list
                // before the error is reported. A subscriber that threw may therefore be called
                // twice, the second time with null.
                if (OnGetTestateDocsCompleted != null)
                    OnGetTestateDocsCompleted(this, new TestateDocEmessiEventArgs(null));
                ManageException(er);
            }
        }

        public delegate void MessageHandler(int idmessage);
        /// <summary>
        /// Reports the int returned by DeleteDocumentoEmesso. The value -2 is also sent when a
        /// subscriber throws during the first notice.
        /// </summary>
        public event MessageHandler OnDeleteNumeroDataInDocumentoEmessoCompleted;

        /// <summary>
        /// Deletes an issued document identified by number, type and date on a task. The result
        /// arrives only through OnDeleteNumeroDataInDocumentoEmessoCompleted.
        /// </summary>
        public void DeleteNumeroDataInDocumentoEmesso(String numero, String tipo, DateTime dataDoc)
        {
            IGoManagementChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = GoProxy;
                            OnDeleteNumeroDataInDocumentoEmessoComplete(channel.DeleteDocumentoEmesso(numero, tipo, dataDoc));
                        }
                        catch (Exception er)
                        {
                            ManageException(er);
                        }
                    });
                }
            }
            catch (Exception er)
            {
                ManageException(er);
            }
        }

        private void OnDeleteNumeroDataInDocumentoEmessoComplete(int tmp)
        {
            try
            {
                if (OnDeleteNumeroDataInDocumentoEmessoCompleted != null)
                {
                    OnDeleteNumeroDataInDocumentoEmessoCompleted(tmp);
                }
            }
            catch (Exception er)
            {
                // Retries the notification with -2 so subscribers learn the operation did not
                // finish cleanly. A second exception here escapes this handler and reaches the
                // task's catch.
                if (OnDeleteNumeroDataInDocumentoEmessoCompleted != null)
                {
                    OnDeleteNumeroDataInDocumentoEmessoCompleted(-2);
                }
                ManageException(er);
            }
        }

        public delegate void AbstractDettaglioDocumentoEventHandler(object sender, AbstractDettaglioDocumentoEventArgs pe);
        /// <summary>
        /// Raised with the detail lines found for a customer vehicle, or with null when the service
        /// returns null or the handling fails.
        /// </summary>
        public event AbstractDettaglioDocumentoEventHandler OnGetAbstractDettaglioDocumentoCompleted;

        /// <summary>
        /// The three bools pick which document kinds the service includes. They are passed
        /// unchanged to GetDettagliDocumentoWithTestataFromVeicoloCliente.
        /// </summary>
        public void GetAbstractDettaglioDocumentoAsync(int idVeicoloCliente, bool isPreventivi, bool isFogliDiLavoro, bool isDocumenti)
        {
            IGoManagementChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = GoProxy;
                            OnEndGetAbstractDettaglioDocumento(channel.GetDettagliDocumentoWithTestataFromVeicoloCliente(idVeicoloCliente, isPreventivi, isFogliDiLavoro, isDocumenti));
                        }
                        catch (Exception er)
                        {
                            ManageException(er);
                        }
                    });
                }
            }
            catch (Exception er)
            {
                ManageException(er);
            }
        }

        private void OnEndGetAbstractDettaglioDocumento(AbstractDettaglioDocumento[] elencoTmp)
        {
            try
            {
                List<AbstractDettaglioDocumento> elenco = null;
                if (elencoTmp != null)
                    elenco = elencoTmp.ToList();
                if (OnGetAbstractDettaglioDocumentoCompleted != null)
                    OnGetAbstractDettaglioDocumentoCompleted(this, new AbstractDettaglioDocumentoEventArgs(elenco));
            }
            catch (Exception er)
            {
                // Same fallback as OnEndGetTestateDocs: after a failure, subscribers are called
                // once more with a null list.
                if (OnGetAbstractDettaglioDocumentoCompleted != null)
                    OnGetAbstractDettaglioDocumentoCompleted(this, new AbstractDettaglioDocumentoEventArgs(null));
                ManageException(er);
            }
        }

        /// <summary>
        /// Sends d as an update first, then asks the service to move it to state s with the given
        /// account holder and IBAN. It returns the second call's document with grid-wrapped
        /// details. It returns d unchanged when disposed or when either call throws.
        /// </summary>
        public DocumentoEmesso UpgradeStatus2DocumentoEmesso(DocumentoEmesso d, StatoAbstractDocumento s, AnagraficaFattura intestatario, string iban, List<Iva> ivaList)
        {
            IGoManagementChannel channel = null;
            if (IsDisposed) return d;
            try
            {
                channel = GoProxy;
                // ParseDocumentoEmessoForWcf changes d itself, so by the second call its details
                // are already plain and the conversion does nothing new.
                var tmp = RestoreDocumentoEmessoWithDettagliDatagrid(channel.UpdateFoglioDiLavoro(ParseDocumentoEmessoForWcf(d)), ivaList);
                var res = RestoreDocumentoEmessoWithDettagliDatagrid(channel.UpgradeStatus2DocumentoEmesso(ParseDocumentoEmessoForWcf(d), (int)s, intestatario, iban), ivaList);
                return res;
            }
            catch (Exception er)
            {
                ManageException(er);
                return d;
            }
        }

        /// <summary>
        /// Upgrades several documents in one service call and wraps every returned document's
        /// details with ivaList. On failure it returns the input array d.
        /// </summary>
        public DocumentoEmesso[] UpgradeStatus2DocumentoEmessoMultipleSync(DocumentoEmesso[] d, StatoAbstractDocumento s, AnagraficaFattura intestatario, string iban, List<Iva> ivaList)
        {
            IGoManagementChannel channel = null;
            if (IsDisposed) return d;
            try
            {
                channel = GoProxy;
                // The Select runs ParseDocumentoEmessoForWcf on each element, so every input
                // document's Dettagli is replaced in place before the call.
                var res = RestoreDocumentoEmessoWithDettagliDatagrid(channel.UpgradeStatus2DocumentoEmessoMultiple(d.Select(x => ParseDocumentoEmessoForWcf(x)).ToArray(), (int)s, intestatario, iban), ivaList);
                return res;
            }
            catch (Exception er)
            {
                ManageException(er);
                return d;
            }
        }

        public delegate void UpgradeStatus2DocumentoEmessoMultipleEventHandler(object sender, DocumentiEmessoEventArgs pe);
        /// <summary>
        /// Raised with the documents returned by the multiple upgrade. Unlike the synchronous
        /// variant, their details are not wrapped as DettaglioDocumentoDataGrid.
        /// </summary>
        public event UpgradeStatus2DocumentoEmessoMultipleEventHandler OnUpgradeStatus2DocumentoEmessoMultipleCompleted;

        /// <summary>
        /// Asynchronous form of UpgradeStatus2DocumentoEmessoMultipleSync. It takes no VAT list
        /// because the result is delivered without restoring grid details.
        /// </summary>
        public void UpgradeStatus2DocumentoEmessoMultiple(DocumentoEmesso[] d, StatoAbstractDocumento s, AnagraficaFattura intestatario, string iban)
        {
            IGoManagementChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = GoProxy;
                            OnUpgradeStatus2DocumentoEmessoMultipleComplete(channel.UpgradeStatus2DocumentoEmessoMultiple(d.Select(x => ParseDocumentoEmessoForWcf(x)).ToArray(), (int)s, intestatario, iban));
                        }
                        catch (Exception er)
                        {
                            ManageException(er);
                        }
                    });
                }
            }
            catch (Exception er)
            {
                ManageException(er);
            }
        }

        private void OnUpgradeStatus2DocumentoEmessoMultipleComplete(DocumentoEmesso[] result)
        {
            try
            {
                if (OnUpgradeStatus2DocumentoEmessoMultipleCompleted != null)
                    OnUpgradeStatus2DocumentoEmessoMultipleCompleted(this, new DocumentiEmessoEventArgs(result));
            }
            catch (Exception er)
            {
                ManageException(er);
            }
        }

        #endregion

        #region DOCUMENTI DI TRASPORTO

        #region DOC TRASPORTO CRUD DT


        public delegate void DocumentoTrasportoEventHandler(object sender, DocumentoTrasportoEventArgs pe);
        public event DocumentoTrasportoEventHandler OnGetDocumentoTrasportoCompleted;

        public delegate void DocumentoTrasportoTestateEventHandler(object sender, TestateDocTrasportoEventArgs pe);
        /// <summary>
        /// Raised by OnEndGetTestateDDT with the transport-document headers, newest DataInsertDoc
        /// first, each with a localized state label.
        /// </summary>
        public event DocumentoTrasportoTestateEventHandler OnGetElencoDDTCompleted;

        /// <summary>
        /// Fetches the transport-document headers of one TipoDocumentoTrasporto in a date range on
        /// a task.
        /// </summary>
        public void GetTestateDocTrasportoAsync(DateTime dtInizio, DateTime dtFine, TipoDocumentoTrasporto tipoDocTrasporto)
        {
            IGoManagementChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = GoProxy;
                            OnEndGetTestateDDT(channel.GetTestateDocTrasporto(dtInizio, dtFine, tipoDocTrasporto));
                        }
                        catch (Exception er)
                        {
                            ManageException(er);
                        }
                    });
                }
            }
            catch (Exception er)
            {
                ManageException(er);
            }
        }

        private void OnEndGetTestateDDT(DocumentoTrasporto[] elencoTmp)
        {
            try
            {
                List<DocumentoTrasporto> elenco = null;
                if (elencoTmp != null)
                    elenco = elencoTmp.OrderByDescending(l => l.DataInsertDoc).ToList();
                if (elenco != null)
                {
                    foreach (DocumentoTrasporto doc in elenco)
                    {
                        // A transport document counts as closed once it has a DDTNum. The label
                        // text is read from LocRM by the key "DdtStatoChiuso" or "DdtStatoAperto".
                        if (doc.DDTNum != null)
                            doc.StatoDdtDesc = LocRM.GetString("DdtStatoChiuso");
                        else
                            doc.StatoDdtDesc = LocRM.GetString("DdtStatoAperto");
                    }
                }

                if (OnGetElencoDDTCompleted != null)
                    OnGetElencoDDTCompleted(this, new TestateDocTrasportoEventArgs(elenco));
            }
            catch (Exception er)
            {
                ManageException(er);
            }
        }
        /// <summary>
        /// Uses the same MessageHandler delegate as the issued-document delete. It receives the
        /// service's int, or -2 when a subscriber throws.
        /// </summary>
        public event MessageHandler OnDeleteNumeroDataInDocumentoTrasportoCompleted;

        public void DeleteNumeroDataInDocumentoTrasporto(String numero, String tipo, DateTime dataDoc)
        {
            IGoManagementChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = GoProxy;
                            // Calls DeleteDocumentoEmesso on the channel, the same service method
                            // used by DeleteNumeroDataInDocumentoEmesso, with number, type and
                            // date.
                            OnDeleteNumeroDataInDocumentoTrasportoComplete(channel.DeleteDocumentoEmesso(numero, tipo, dataDoc));
                        }
                        catch (Exception er)
                        {
                            ManageException(er);
                        }
                    });
                }
            }
            catch (Exception er)
            {
                ManageException(er);
            }
        }

        private void OnDeleteNumeroDataInDocumentoTrasportoComplete(int tmp)
        {
            try
            {
                if (OnDeleteNumeroDataInDocumentoTrasportoCompleted != null)
                {
                    OnDeleteNumeroDataInDocumentoTrasportoCompleted(tmp);
                }
            }
            catch (Exception er)
            {
                if (OnDeleteNumeroDataInDocumentoTrasportoCompleted != null)
                {
                    OnDeleteNumeroDataInDocumentoTrasportoCompleted(-2);
                }
                ManageException(er);
            }
        }

        /// <summary>
        /// Fetches one transport document by id. OnGetDocumentoTrasportoCompleted receives it with
        /// its details as returned.
        /// </summary>
        public void GetDocumentoTrasportoAsync(int idDocumentoTrasporto)
        {
            IGoManagementChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = GoProxy;
                            OnEndGetDocumentoTrasporto(channel.GetDocumentoTrasporto(idDocumentoTrasporto));
                        }
                        catch (Exception er)
                        {
                            ManageException(er);
                        }
                    });
                }
            }
            catch (Exception er)
            {
                ManageException(er);
            }
        }

        private void OnEndGetDocumentoTrasporto(DocumentoTrasporto result)
        {
            try
            {
                if (OnGetDocumentoTrasportoCompleted != null)
                    OnGetDocumentoTrasportoCompleted(this, new DocumentoTrasportoEventArgs(result));
            }
            catch (Exception er)
            {
                ManageException(er);
            }
        }

        /// <summary>
        /// Same conversion as ParseDocumentoEmessoForWcf, applied to a transport document. The
        /// instance is changed in place and returned.
        /// </summary>
        private DocumentoTrasporto ParseDocumentoTrasportoForWcf(DocumentoTrasporto d)
        {
            if (d == null) return d;
            if (d.Dettagli != null && d.Dettagli.Any())
            {
                d.Dettagli = d.Dettagli.Select(x => new DettaglioDocumento(x)).ToList();
            }
            return d;
        }

        /// <summary>
        /// Wraps each detail as a DettaglioDocumentoDataGrid, passing a null UnitaMisura list and
        /// true. No VAT list is used here.
        /// </summary>
        private DocumentoTrasporto RestoreDocumentoTrasportoWithDettagliDatagrid(DocumentoTrasporto d)
        {
            if (d == null) return d;
            if (d.Dettagli != null && d.Dettagli.Any())
            {
                // The cast to List<UnitaMisura> picks which DettaglioDocumentoDataGrid constructor
                // receives the null value.
                d.Dettagli = d.Dettagli.Select(a => new DettaglioDocumentoDataGrid(a, (List<UnitaMisura>)null, true)).Cast<DettaglioDocumento>().ToList();
            }
            return d;
        }

        /// <summary>
        /// Same in-place array pattern as the DocumentoEmesso overload. docs must not be null.
        /// </summary>
        private DocumentoTrasporto[] RestoreDocumentoTrasportoWithDettagliDatagrid(DocumentoTrasporto[] docs)
        {
            for (int i = 0; i < docs.Length; i++)
            {
                docs[i] = RestoreDocumentoTrasportoWithDettagliDatagrid(docs[i]);
            }
            return docs;
        }

        /// <summary>
        /// Saves a new transport document and returns the service's copy with wrapped details. It
        /// raises the shared RaiseOnDocumentoEmessoChanged notification, the same one used by
        /// issued documents.
        /// </summary>
        public DocumentoTrasporto InsertDocumentoTrasporto(DocumentoTrasporto ddt)
        {
            IGoManagementChannel channel = null;
            try
            {
                if (!IsDisposed)
                {
                    channel = GoProxy;
                    var tmp = RestoreDocumentoTrasportoWithDettagliDatagrid(channel.InsertDocumentoTrasporto(ParseDocumentoTrasportoForWcf(ddt)));
                    EventManager.Instance.RaiseOnDocumentoEmessoChanged(this, EventArgs.Empty);
                    return tmp;
                }
                return ddt;
            }
            catch (Exception er)
            {
                ManageException(er);
                // Unlike InsertFoglioDiLavoro, failure returns the input ddt rather than null. Its
                // details have already been converted by ParseDocumentoTrasportoForWcf.
                return ddt;
            }
        }

        /// <summary>
        /// Same contract as InsertDocumentoTrasporto, using UpdateDocumentoTrasporto on the
        /// channel.
        /// </summary>
        public DocumentoTrasporto UpdateDocumentoTrasporto(DocumentoTrasporto ddt)
        {
            IGoManagementChannel channel = null;
            try
            {
                if (!IsDisposed)
                {
                    channel = GoProxy;
                    var tmp = RestoreDocumentoTrasportoWithDettagliDatagrid(channel.UpdateDocumentoTrasporto(ParseDocumentoTrasportoForWcf(ddt)));
                    EventManager.Instance.RaiseOnDocumentoEmessoChanged(this, EventArgs.Empty);
                    return tmp;
                }
                return ddt;
            }
            catch (Exception er)
            {
                ManageException(er);
                return ddt;
            }
        }

        /// <summary>
        /// Same return codes as DeleteFoglioDiLavoro: -2 when disposed, -1 on exception, otherwise
        /// the service's value.
        /// </summary>
        public int DeleteDocumentoTrasporto(int idDocumentoTrasporto)
        {
            IGoManagementChannel channel = null;
            try
            {
                if (IsDisposed)
                {
                    return -2;
                }
                channel = GoProxy;
                int ret = channel.DeleteDocumentoTrasporto(idDocumentoTrasporto);
                EventManager.Instance.RaiseOnDocumentoEmessoChanged(this, EventArgs.Empty);
                return ret;
            }
            catch (Exception er)
            {
                ManageException(er);
                return -1;
            }
        }

        /// <summary>
        /// Saves d, then upgrades it to state s for the given recipient, passing String.Empty where
        /// the issued-document variant passes an IBAN. It returns d when disposed or when either
        /// call throws.
        /// </summary>
        public DocumentoTrasporto UpgradeStatus2DocumentoTrasporto(DocumentoTrasporto d, StatoAbstractDocumento s, Anagrafica destinatario)
        {
            IGoManagementChannel channel = null;
            if (IsDisposed) return d;
            try
            {
                channel = GoProxy;
                var tmp = RestoreDocumentoTrasportoWithDettagliDatagrid(channel.UpdateDocumentoTrasporto(ParseDocumentoTrasportoForWcf(d)));
                var res = RestoreDocumentoTrasportoWithDettagliDatagrid(channel.UpgradeStatus2DocumentoTrasporto(ParseDocumentoTrasportoForWcf(d), (int)s, destinatario, String.Empty));
                return res;
            }
            catch (Exception er)
            {
                ManageException(er);
                return d;
            }
        }

        #endregion

        #region CAUSALEPAGAMENTO

        /// <summary>
        /// The List&lt;Pair&gt; of payment causes is passed as sender with EventArgs.Empty, and is
        /// null when the service returns null.
        /// </summary>
        public event EventHandler OnGetElencoCausalePagamentoCompleted;

        /// <summary>
        /// Takes no arguments and fetches the full payment-cause list from GetCausalePagamentoList
        /// on a task.
        /// </summary>
        public void GetElencoCausalePagamentoAsync()
        {
            IGoManagementChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = GoProxy;
                            OnEndGetCausalePagamento(channel.GetCausalePagamentoList());
                        }
                        catch (Exception er)
                        {
                            ManageException(er);
                        }
                    });
                }
            }
            catch (Exception er)
            {
                ManageException(er);
            }
        }

        private void OnEndGetCausalePagamento(Pair[] elencoTmp)
        {
            try
            {
                List<Pair> elenco = null;
                if (elencoTmp != null)
                    elenco = elencoTmp.ToList();
                if (OnGetElencoCausalePagamentoCompleted != null)
                    OnGetElencoCausalePagamentoCompleted(elenco, EventArgs.Empty);
            }
            catch (Exception er)
            {
                ManageException(er);
            }
        }

        #endregion

        #endregion

        #region MAILING
       
        /// <summary>
        /// Synchronous check that passes mailing to ExistPreviousMailing and returns the service's
        /// answer. It does not check IsDisposed, and it returns null when the call throws.
        /// </summary>
        public Mailing ExistPreviousMailingSync(Mailing mailing)
        {
            try
            {
                var channel = GoProxy;
                return channel.ExistPreviousMailing(mailing);
            }
            catch (Exception er)
            {
                ManageException(er);
                return null;
            }
        }

        #endregion
    }

    
}
