/*
 * Exports electronic documents and receipts through the Go management channel, and looks up a
 * document's export file name. Most operations come in two forms. An Async method runs the channel
 * call on a background task and reports through an event. A synchronous method returns the result
 * directly, giving "" or false when the model is disposed or the call throws. The document export
 * exists only in async form and reports a Stream through a delegate type declared on
 * SalvaDatiUtenteModel.
 */
using Mivora.Common.CommonObject;
using ObreTo.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace ObreTo.Model
{
    using System;

    using ObreTo.Service;

    public class SalvaDatiPAModel : BaseModel
    {
        #region GetExportDataPA

        /// <summary>
        /// Subscribers get this model as sender and the exported stream inside StreamEventArgs.
        /// Nothing here disposes the stream, so whoever handles the event holds it.
        /// </summary>
        public event SalvaDatiUtenteModel.StreamZipEventHandeler OnGetExportDataPACompleted;

        public void EsportaDocumentoPA(TipoDocumentoEmesso t,int idTestata)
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
                            channel = this.GoProxy;
                            // The current user's PercentualeMaterialeConsumo is read when the task
                            // runs and sent along with the document type and header id.
                            this.OnGetEsportaDocumentoPA(channel.EsportaDocumentoPA(t, idTestata, Session.Instance.CurrentUser.PercentualeMaterialeConsumo));
                        }
                        catch (Exception ex)
                        {
                            // On failure no event is raised, unlike EsportaScontrinoAsync, so a
                            // waiting caller gets no signal.
                            this.ManageException(ex);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }


        private void OnGetEsportaDocumentoPA(Stream s)
        {
            try
            {
                if (this.OnGetExportDataPACompleted != null)
                {
                    this.OnGetExportDataPACompleted(this, new StreamEventArgs(s));
                }
            }
            catch (Exception ex)
            {
                // A subscriber exception only reaches ManageException; no fallback raise follows.
                this.ManageException(ex);
            }
        }
        #endregion
        #region ExtractDocumentoPANameFile
        public event EventHandler OnGetExtractDocumentoPANameFileCompleted;

        /// <summary>
        /// Asynchronous counterpart of ExtractDocumentoPANameFile. The file name arrives as the
        /// sender of OnGetExtractDocumentoPANameFileCompleted.
        /// </summary>
        public void ExtractDocumentoPANameFileAsync(TipoDocumentoEmesso t,int idTestata,string docNum)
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
                            channel = this.GoProxy;
                            this.OnGetExtractDocumentoPANameFile(channel.ExtractDocumentoElettronicoNameFile(t, idTestata, docNum)); 
                            
                        }
                        catch (Exception ex)
                        {
                            // A failed lookup stops here and raises no event.
                            this.ManageException(ex);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }


        private void OnGetExtractDocumentoPANameFile(string fileName)
        {
            try
            {
                if (this.OnGetExtractDocumentoPANameFileCompleted != null)
                {
                    this.OnGetExtractDocumentoPANameFileCompleted(fileName, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }

        /// <summary>
        /// Blocks on the channel call. Returns "" when the model is disposed or the call throws, so
        /// that result cannot be told apart from an empty name sent by the service.
        /// </summary>
        public string ExtractDocumentoPANameFile(TipoDocumentoEmesso t, int idTestata, string docNum)
        {
            IGoManagementChannel channel = null;
            try
            {
                if (!IsDisposed)
                {
                    try
                    {
                        channel = this.GoProxy;
                        return channel.ExtractDocumentoElettronicoNameFile(t, idTestata, docNum);
                    }
                    catch (Exception ex)
                    {
                        this.ManageException(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
            return "";
        }

        #endregion
        #region EsportaScontrinoPA
        public event EventHandler OnGetEsportaScontrinoCompleted;

        /// <summary>
        /// Reports the outcome as a boxed bool sender: true after the channel call returns, false
        /// when it throws.
        /// </summary>
        public void EsportaScontrinoAsync(TipoDocumentoEmesso t, int idTestata, List<Pair> parameters)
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
                            channel = this.GoProxy;
                            // A null parameters list is sent as a null array, not an empty one.
                            // The call returns nothing, so success only means it did not throw.
                            channel.EsportaScontrino(t, idTestata, parameters !=null ? parameters.ToArray() : null, Session.Instance.CurrentUser.PercentualeMaterialeConsumo);
                            OnGetEsportaScontrino(true);
                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                            // Raised after ManageException, so subscribers still learn of the
                            // failure even though the exception is swallowed.
                            OnGetEsportaScontrino(false);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
                // Reached only if the task cannot be started; subscribers still receive false.
                OnGetEsportaScontrino(false);
            }
        }


        private void OnGetEsportaScontrino(bool res)
        {
            try
            {
                if (this.OnGetEsportaScontrinoCompleted != null)
                {
                    this.OnGetEsportaScontrinoCompleted(res, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }

        /// <summary>
        /// Synchronous form of EsportaScontrinoAsync. Returns true once the call returns, and false
        /// when the model is disposed or anything throws.
        /// </summary>
        public bool EsportaScontrino(TipoDocumentoEmesso t, int idTestata, List<Pair> parameters)
        {
            IGoManagementChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    try
                    {
                        channel = this.GoProxy;
                        channel.EsportaScontrino(t, idTestata, parameters != null ? parameters.ToArray() : null, Session.Instance.CurrentUser.PercentualeMaterialeConsumo);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        this.ManageException(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
            return false;
        }
        #endregion
    }
}
