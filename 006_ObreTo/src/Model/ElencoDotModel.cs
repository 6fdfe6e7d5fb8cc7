/*
 * Works with letter templates through the Printer channel. It lists dot and docx templates,
 * downloads a template, generates closing letters for contacts or customer vehicles, removes
 * generated documents, and saves or deletes templates. List and document requests run on
 * background tasks and report through events, while SaveFileDot and DeleteFileDot call the server
 * synchronously. Each started document request reports through OnGetStreamCompleted, passing null
 * when the call throws. One subscriber therefore serves template downloads and generated letters
 * alike.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Mivora.Common.CommonObject;
using Mivora.Common.PrintService;

namespace ObreTo.Model
{
    /// <summary>
    /// Modelli di lettera (dot e docx) sul server e lettere generate dai modelli
    /// </summary>
    public class ElencoDotModel : BaseModel
    {
        public event ElencoDotEventHandler OnGetElencoDotCompleted;

        public delegate void ElencoDotEventHandler(object sender, Utilities.ElencoDotEventArgs ae);

        /// <summary>
        /// Il documento richiesto (null se non disponibile)
        /// </summary>
        public event StreamEventHandler OnGetStreamCompleted;

        /// <summary>
        /// The handler receives only the stream, with no sender and no indication of which request
        /// produced it.
        /// </summary>
        public delegate void StreamEventHandler(Stream res);

        /// <summary>
        /// Elenco dei modelli docx: il sender è la List&lt;FileDocX&gt;
        /// </summary>
        public event EventHandler OnGetElencoDocXCompleted;

        #region Elenchi
        /// <summary>
        /// GetElencoDot and GetElencoDocX return immediately; the lists arrive later through their
        /// events.
        /// </summary>
        public void GetElencoDot()
        {
            IPrinterChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    // Only successful replies reach OnEndGetElencoDot; on exception no event
                    // fires, unlike the document requests below.
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = PrinterProxy;
                            OnEndGetElencoDot(channel.GetDotElenco());
                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        public void GetElencoDocX()
        {
            IPrinterChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = PrinterProxy;
                            // The docx list is raised with the list itself as the sender (see
                            // OnEndGetElencoDocX).
                            OnEndGetElencoDocX(channel.GetDocXElenco());
                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }
        #endregion

        #region Documenti
        /// <summary>
        /// dotName selects the template on the server. The method returns at once, and the content
        /// arrives later through OnGetStreamCompleted.
        /// </summary>
        public void GetDotStream(string dotName)
        {
            IPrinterChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = PrinterProxy;
                            byte[] contenuto = channel.GetDotStream(dotName);
                            // The bytes are wrapped in a MemoryStream for subscribers; a null
                            // reply is passed on as a null stream.
                            OnEndGetStream(contenuto != null ? new MemoryStream(contenuto) : null);
                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                            // Reporting null on failure lets the subscriber stop waiting. A
                            // handler exception inside OnEndGetStream is caught there, so this
                            // path cannot run after a successful report.
                            OnEndGetStream(null);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        /// <summary>
        /// Lettere di chiusura per le anagrafiche
        /// </summary>
        public void DotChiusureAsync(FileDot fileDot, List<Anagrafica> anagrafiche)
        {
            IPrinterChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = PrinterProxy;
                            // A null contact list is sent as a null array rather than an empty
                            // one. The server's reply stream goes straight to
                            // OnGetStreamCompleted.
                            OnEndGetStream(channel.DotChiusure(fileDot, anagrafiche != null ? anagrafiche.ToArray() : null));
                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                            OnEndGetStream(null);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        /// <summary>
        /// Lettere per i veicoli dei clienti
        /// </summary>
        public void DotChiusureVeicoloClienteAsync(FileDot fileDot, List<VeicoloCliente> veicoliClienti)
        {
            IPrinterChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = PrinterProxy;
                            // Same flow as DotChiusureAsync, with customer vehicles in place of
                            // contacts.
                            OnEndGetStream(channel.DotChiusureVeicoloCliente(fileDot, veicoliClienti != null ? veicoliClienti.ToArray() : null));
                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                            OnEndGetStream(null);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        /// <summary>
        /// Toglie dal server il documento generato, una volta scaricato
        /// </summary>
        public void RemoveDocAsync(string name)
        {
            IPrinterChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    // Fire-and-forget: no event reports the result, and errors reach only
                    // ManageException.
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = PrinterProxy;
                            channel.RemoveDoc(name);
                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }
        #endregion

        #region Modelli
        public void SaveFileDot(string name, Stream contenuto)
        {
            IPrinterChannel channel = null;

            // Unlike the requests above, this runs on the caller's thread and returns once the
            // server call ends. The stream is wrapped with its name in a StreamFile and is not
            // disposed here.
            if (IsDisposed) return;

            try
            {
                channel = PrinterProxy;
                channel.SetDotStream(new StreamFile(name, contenuto));
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        public void DeleteFileDot(string name)
        {
            IPrinterChannel channel = null;

            if (IsDisposed) return;

            try
            {
                channel = PrinterProxy;
                // Removes the template by name. Failures go only to ManageException, and the
                // caller gets no result.
                channel.RemoveDot(name);
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }
        #endregion

        #region callBack
        private void OnEndGetElencoDot(FileDot[] elencoTmp)
        {
            try
            {
                // The array is copied into a new ObservableCollection, with null becoming an empty
                // one, so subscribers can bind to it.
                if (OnGetElencoDotCompleted != null)
                    OnGetElencoDotCompleted(this, new Utilities.ElencoDotEventArgs(new ObservableCollection<FileDot>(elencoTmp ?? new FileDot[0])));
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        private void OnEndGetElencoDocX(FileDocX[] elencoTmp)
        {
            try
            {
                // Handlers must cast sender to List<FileDocX> to read the templates; the EventArgs
                // carries nothing.
                if (OnGetElencoDocXCompleted != null)
                    OnGetElencoDocXCompleted((elencoTmp ?? new FileDocX[0]).ToList(), EventArgs.Empty);
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        private void OnEndGetStream(Stream s)
        {
            try
            {
                // Exceptions thrown by handlers are caught here, so they never reach the task's
                // own catch.
                if (OnGetStreamCompleted != null)
                    OnGetStreamCompleted(s);
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }
        #endregion callBack
    }
}
